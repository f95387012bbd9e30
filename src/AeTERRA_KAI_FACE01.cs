/*
 * Four constants, 0 to 3; EYE counts down, so EYEn is 4 - n.
 */
using UnityEngine;

public class AeTERRA_KAI_FACE01 {
	public const int BASE = 0;
	public const int EYE03 = 1;
	public const int EYE02 = 2;
	public const int EYE01 = 3;
}
