/*
 * Names 57 integer indices, 0 through 56, with no gaps and no repeated value. Related members sit
 * in runs: a tone-down group, then base and outline pieces, eight inside lines and eight inside
 * corners, star values, item details, the return and buy button parts, and the title last. C#
 * const values are copied into the code that uses them at compile time, so renumbering one member
 * means rebuilding every user of it.
 */
using UnityEngine;

public class AeShopPopupWin01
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
	public const int ITEMINFO = 33;
	public const int ITEMNAMEBASE = 34;
	public const int ITEMNAME = 35;
	public const int ITEMICONFRAME = 36;
	public const int ITEMICON = 37;
	/// <summary>
	/// The four digit slots run from ones to thousands at 38 to 41, and their marks follow in the
	/// same order four places later, so ITEMNUMSMARK100 is 40 + 4 = 44.
	/// </summary>
	public const int ITEMNUMS1 = 38;
	public const int ITEMNUMS10 = 39;
	public const int ITEMNUMS100 = 40;
	public const int ITEMNUMS1000 = 41;
	public const int ITEMNUMSMARK1 = 42;
	public const int ITEMNUMSMARK10 = 43;
	public const int ITEMNUMSMARK100 = 44;
	public const int ITEMNUMSMARK1000 = 45;
	public const int RETURNBTN1C = 46;
	public const int RETURNBTN1R = 47;
	public const int RETURNBTN1L = 48;
	public const int RETURNBTNFONT = 49;
	public const int RETURNBTN = 50;
	public const int BUYBTN1C = 51;
	public const int BUYBTN1R = 52;
	public const int BUYBTN1L = 53;
	public const int BUYBTNFONT = 54;
	public const int BUYBTN = 55;
	public const int POPUPTITLE = 56;
}
