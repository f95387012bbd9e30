/*
 * Names 56 integer indices, 0 through 55, matching AeShopPopupWin01 name for name and value for
 * value up to INSIDECORNER8 (25). Slots 26 to 28 then hold ATTENTION, STARNOWNUM and STARBADGE in
 * place of the arrow, star-result and star-now pieces, which is one entry fewer. From POSSESSION
 * on, every value here is therefore one below its namesake in AeShopPopupWin01: ITEMNAME, for
 * instance, is 34 here and 35 there. Members with the same name are not interchangeable between
 * the two classes.
 */
using UnityEngine;

public class AeShopPopupWin02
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
	public const int ATTENTION = 26;
	public const int STARNOWNUM = 27;
	public const int STARBADGE = 28;
	public const int POSSESSION = 29;
	public const int STARNUMBER = 30;
	public const int STARICON = 31;
	public const int ITEMINFO = 32;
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
	public const int RETURNBTN1C = 45;
	public const int RETURNBTN1R = 46;
	public const int RETURNBTN1L = 47;
	public const int RETURNBTNFONT = 48;
	/// <summary>
	/// Each button takes five consecutive slots in center, right, left, font, button order: the
	/// return button covers 45 to 49 and the buy button covers 50 to 54.
	/// </summary>
	public const int RETURNBTN = 49;
	public const int BUYBTN1C = 50;
	public const int BUYBTN1R = 51;
	public const int BUYBTN1L = 52;
	public const int BUYBTNFONT = 53;
	public const int BUYBTN = 54;
	public const int POPUPTITLE = 55;
}
