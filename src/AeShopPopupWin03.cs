/*
 * Names 51 integer indices, 0 through 50, whose first 33 values (0 to 32) match AeShopPopupWin01
 * name for name. It has no ITEMINFO slot, so ITEMNAMEBASE drops to 33, and it has a single OK
 * button where that class has return and buy buttons. POPUPTITLE is the only entry after the
 * button.
 */
using UnityEngine;

public class AeShopPopupWin03
{
	public const int TONEDOWN = 0;
	public const int TONEDOWNFONT1 = 1;
	public const int TONEDOWNFONT2 = 2;
	public const int POPUPWINBASE = 3;
	public const int BASEGRADATION = 4;
	public const int DECOPARTS3 = 5;
	public const int OUTLINE1 = 6;
	public const int OUTLINE2 = 7;
	public const int OUTLINE3 = 8;
	public const int OUTLINE4 = 9;
	public const int INSIDELINE1 = 10;
	public const int INSIDELINE2 = 11;
	public const int INSIDELINE3 = 12;
	public const int INSIDELINE4 = 13;
	public const int INSIDELINE5 = 14;
	public const int INSIDELINE6 = 15;
	public const int INSIDELINE7 = 16;
	public const int INSIDELINE8 = 17;
	public const int INSIDECORNER1 = 18;
	public const int INSIDECORNER2 = 19;
	public const int INSIDECORNER3 = 20;
	public const int INSIDECORNER4 = 21;
	public const int INSIDECORNER5 = 22;
	public const int INSIDECORNER6 = 23;
	public const int INSIDECORNER7 = 24;
	public const int INSIDECORNER8 = 25;
	public const int ARROWMARK = 26;
	public const int STARBADGE = 27;
	public const int STARRRESULT = 28;
	public const int STARNOW = 29;
	public const int POSSESSION = 30;
	public const int STARNUMBER = 31;
	public const int STARICON = 32;
	public const int ITEMNAMEBASE = 33;
	public const int ITEMNAME = 34;
	public const int ITEMICONFRAME = 35;
	public const int ITEMICON = 36;
	public const int ITEMNUMS1 = 37;
	public const int ITEMNUMS10 = 38;
	public const int ITEMNUMS100 = 39;
	public const int ITEMNUMS1000 = 40;
	public const int ITEMNUMSMARK1 = 41;
	public const int ITEMNUMSMARK10 = 42;
	public const int ITEMNUMSMARK100 = 43;
	public const int ITEMNUMSMARK1000 = 44;
	/// <summary>
	/// The OK button takes five consecutive slots, 45 to 49, in center, right, left, font, button
	/// order, the same order the button runs follow in AeShopPopupWin01.
	/// </summary>
	public const int OKBTN1C = 45;
	public const int OKBTN1R = 46;
	public const int OKBTN1L = 47;
	public const int OKBTNFONT = 48;
	public const int OKBTN = 49;
	public const int POPUPTITLE = 50;
}
