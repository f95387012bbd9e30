/*
 * Three integer constants, 0 through 2, named by their trailing comments.
 */
using UnityEngine;

public class AeDrumrollMainTop
{
	public const int DR_DECISION = 0; // DR_Decision
	public const int DR_SHADOW1 = 1; // DR_Shadow1
	public const int DR_SHADOW2 = 2; // DR_Shadow2
}
