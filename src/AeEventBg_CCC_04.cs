/*
 * One integer constant, CCC_04, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_04
{
	public const int CCC_04 = 0; // CCC_04
}
