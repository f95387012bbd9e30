/*
 * Declares nine int constants 0 to 8; within each numbered pair the 2 entry comes just before the
 * 1 entry.
 */
using UnityEngine;

public class AePreConfirm {
	public const int BASE = 0;
	public const int BUTTON2 = 1;
	public const int BUTTON1 = 2;
	public const int BTNFONT2 = 3;
	public const int BTNFONT1 = 4;
	public const int TEXTBOX = 5;
	public const int TEXTBOX_INPUT = 6;
	public const int FONT2 = 7;
	public const int FONT1 = 8;
}
