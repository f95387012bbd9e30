/*
 * One integer constant, SR_01, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_SR_01
{
	public const int SR_01 = 0; // SR_01
}
