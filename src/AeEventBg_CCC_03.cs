/*
 * One integer constant, CCC_03, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_03
{
	public const int CCC_03 = 0; // CCC_03
}
