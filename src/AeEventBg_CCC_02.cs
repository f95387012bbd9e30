/*
 * One integer constant, CCC_02, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_CCC_02
{
	public const int CCC_02 = 0; // CCC_02
}
