/*
 * One integer constant, GGD_01, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_GGD_01
{
	public const int GGD_01 = 0; // GGD_01
}
