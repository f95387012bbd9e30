/*
 * One integer constant, CCC_07, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_07
{
	public const int CCC_07 = 0; // CCC_07
}
