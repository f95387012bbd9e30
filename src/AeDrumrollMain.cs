/*
 * Two integer constants, 0 and 1, named by their trailing comments.
 */
using UnityEngine;

public class AeDrumrollMain
{
	public const int DR_MAIN = 0; // DR_Main
	public const int MAINAREA = 1; // MainArea
}
