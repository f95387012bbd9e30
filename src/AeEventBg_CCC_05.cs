/*
 * One integer constant, CCC_05, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_05
{
	public const int CCC_05 = 0; // CCC_05
}
