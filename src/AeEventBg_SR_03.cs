/*
 * One integer constant, SR_03, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_SR_03
{
	public const int SR_03 = 0; // SR_03
}
