/*
 * Declares four int constants 0 to 3; with no WARNING entry, FONT is 3 here.
 */
using UnityEngine;

public class AePreCheckOK {
	public const int BASE = 0;
	public const int BUTTON = 1;
	public const int BTNFONT = 2;
	public const int FONT = 3;
}
