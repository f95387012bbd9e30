/*
 * Names 24 integer indices, 0 through 23, for a smaller layout: it keeps four inside lines and
 * four inside corners rather than eight, has no star or item slots, and ends with an OK button, an
 * ANNOUNCE slot and the title.
 */
using UnityEngine;

public class AeShopPopupWin04
{
	public const int TONEDOWN = 0;
	public const int TONEDOWNFONT1 = 1;
	public const int TONEDOWNFONT2 = 2;
	public const int POPUPWINBASE = 3;
	public const int BASEGRADATION = 4;
	public const int OUTLINE1 = 5;
	public const int OUTLINE2 = 6;
	public const int OUTLINE3 = 7;
	public const int OUTLINE4 = 8;
	public const int INSIDELINE1 = 9;
	public const int INSIDELINE2 = 10;
	public const int INSIDELINE3 = 11;
	public const int INSIDELINE4 = 12;
	public const int INSIDECORNER1 = 13;
	public const int INSIDECORNER2 = 14;
	public const int INSIDECORNER3 = 15;
	public const int INSIDECORNER4 = 16;
	public const int OKBTN1C = 17;
	public const int OKBTN1R = 18;
	public const int OKBTN1L = 19;
	public const int OKBTNFONT = 20;
	public const int OKBTN = 21;
	public const int ANNOUNCE = 22;
	public const int POPUPTITLE = 23;
}
