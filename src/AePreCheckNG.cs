/*
 * Declares five int constants 0 to 4; WARNING at 3 pushes FONT up to 4.
 */
using UnityEngine;

public class AePreCheckNG {
	public const int BASE = 0;
	public const int BUTTON = 1;
	public const int BTNFONT = 2;
	public const int WARNING = 3;
	public const int FONT = 4;
}
