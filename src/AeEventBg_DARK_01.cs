/*
 * One integer constant, DARK_01, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_DARK_01
{
	public const int DARK_01 = 0; // DARK_01
}
