/*
 * One integer constant, SR_04, equal to 0; no other members.
 */
using UnityEngine;

public class AeEventBg_SR_04
{
	public const int SR_04 = 0; // SR_04
}
