/*
 * Gives the integers 0 through 35 names as public compile-time constants, in the ordinal sort
 * order of the names, with no behaviour beyond the values.
 */
using System;

public class AtlasArenaArenaReward
{
	public const Int32 ALLGETBTN1 = 0;
	public const Int32 ALLGETBTN2 = 1;
	public const Int32 BACKBLACK = 2;
	public const Int32 DIALOGWINBASE1 = 3;
	public const Int32 DIALOGWINBASE2 = 4;
	public const Int32 DIALOGWINBASE3 = 5;
	public const Int32 FRAME = 6;
	/// <summary>
	/// GETBTN1 to GETBTN3 are 7 to 9, and INFOFRAME1 to INFOFRAME4 are 12 to 15, so within each
	/// group the first name plus n - 1 gives member n.
	/// </summary>
	public const Int32 GETBTN1 = 7;
	public const Int32 GETBTN2 = 8;
	public const Int32 GETBTN3 = 9;
	public const Int32 ICONCOUNTFRAME = 10;
	public const Int32 ICONFRAME01 = 11;
	public const Int32 INFOFRAME1 = 12;
	public const Int32 INFOFRAME2 = 13;
	public const Int32 INFOFRAME3 = 14;
	public const Int32 INFOFRAME4 = 15;
	/// <summary>
	/// LISTFRAME1 to LISTFRAME4 follow the same pattern at 16 to 19.
	/// </summary>
	public const Int32 LISTFRAME1 = 16;
	public const Int32 LISTFRAME2 = 17;
	public const Int32 LISTFRAME3 = 18;
	public const Int32 LISTFRAME4 = 19;
	public const Int32 LISTTAB1 = 20;
	public const Int32 LISTTAB2 = 21;
	public const Int32 OKBTN1_1 = 22;
	public const Int32 OKBTN1_2 = 23;
	public const Int32 OKFONT = 24;
	public const Int32 POINTFONT1 = 25;
	public const Int32 POINTFONT2 = 26;
	public const Int32 POINTWIN = 27;
	public const Int32 RANK = 28;
	public const Int32 REWARDBELT1 = 29;
	public const Int32 REWARDBELT2 = 30;
	public const Int32 REWARDFONT = 31;
	public const Int32 TITLE1 = 32;
	public const Int32 TITLE2 = 33;
	public const Int32 TITLEOBI1 = 34;
	public const Int32 TITLEOBI2 = 35;
}
