/*
 * One integer constant, CCC_06, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_06
{
	public const int CCC_06 = 0; // CCC_06
}
