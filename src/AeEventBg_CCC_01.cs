/*
 * One integer constant, CCC_01, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_01
{
	public const int CCC_01 = 0; // CCC_01
}
