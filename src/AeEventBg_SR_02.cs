/*
 * One integer constant, SR_02, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_SR_02
{
	public const int SR_02 = 0; // SR_02
}
