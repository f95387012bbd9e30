/*
 * One integer constant, GGD_02, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_GGD_02
{
	public const int GGD_02 = 0; // GGD_02
}
