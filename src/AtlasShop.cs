/*
 * Declares sixty-one integer constants valued 0 through 60, with no gap or repeat, listed in
 * ordinal order of their names. The class holds no state and no methods, so each value matters
 * only as a number for code that refers to it. Because they are const, C# copies each value into
 * referring code when that code compiles, and renumbering one needs every user recompiled.
 */
using UnityEngine;

public class AtlasShop {
	public const int BADGEBUTTON_1	= 0;
	public const int BADGEBUTTON_2	= 1;
	public const int BADGEFONT_1	= 2;
	public const int BADGEFONT_2	= 3;
	public const int BLACK	= 4;
	public const int BLACKFONT1	= 5;
	public const int BLACKFONT2	= 6;
	public const int BLUE	= 7;
	public const int DECOPARTS1	= 8;
	public const int DECOPARTS2	= 9;
	public const int DECOPARTS3	= 10;
	public const int GRADATION2	= 11;
	public const int ICONLIST	= 12;
	public const int ITEMICONFRAME	= 13;
	public const int PAYMARK	= 14;
	public const int SHOPBTN1_1	= 15;
	public const int SHOPBTN1_2	= 16;
	public const int SHOPBTN2_1	= 17;
	public const int SHOPBTN2_2	= 18;
	public const int SHOPBTNFONT1	= 19;
	public const int SHOPBTNFONT1_1	= 20;
	public const int SHOPBTNFONT1_2	= 21;
	public const int SHOPBTNFONT2	= 22;
	public const int SHOPBTNFONT3	= 23;
	public const int SHOPLINE1	= 24;
	public const int SHOPLINE2	= 25;
	public const int SHOPLINE3	= 26;
	public const int SHOPLINE4	= 27;
	public const int SHOPNUMBLUEMARK	= 28;
	/// <summary>
	/// SHOPNUMS0 through SHOPNUMS9 run consecutively, so SHOPNUMS0 plus a digit d from 0 to 9 gives
	/// the matching constant; for example 29 + 7 = 36 = SHOPNUMS7.
	/// </summary>
	public const int SHOPNUMS0	= 29;
	public const int SHOPNUMS1	= 30;
	public const int SHOPNUMS2	= 31;
	public const int SHOPNUMS3	= 32;
	public const int SHOPNUMS4	= 33;
	public const int SHOPNUMS5	= 34;
	public const int SHOPNUMS6	= 35;
	public const int SHOPNUMS7	= 36;
	public const int SHOPNUMS8	= 37;
	public const int SHOPNUMS9	= 38;
	public const int SHOPNUMSMARK	= 39;
	public const int STARBADGE	= 40;
	public const int STARBUYBUTTON	= 41;
	public const int STARWIN	= 42;
	public const int STARWINFONT1	= 43;
	public const int STARWINFONT2	= 44;
	public const int STARWINFONT3	= 45;
	public const int TABFONT1_1	= 46;
	public const int TABFONT1_2	= 47;
	public const int TABFONT1_3	= 48;
	public const int TABFONT1_4	= 49;
	public const int TABFONT1_5	= 50;
	public const int TABFONT2_1	= 51;
	public const int TABFONT2_2	= 52;
	/// <summary>
	/// The name suffix does not track the value: TABFONT2_5 is 53, directly after TABFONT2_2 at 52,
	/// since no 2_3 or 2_4 name exists.
	/// </summary>
	public const int TABFONT2_5	= 53;
	public const int TABFONT3_2	= 54;
	public const int TABFONT4_2	= 55;
	public const int TABOFF	= 56;
	public const int TABOFF2	= 57;
	public const int TABON	= 58;
	public const int TABON2	= 59;
	public const int VRBADGE	= 60;
}
