/*
 * Gives the integers 0 through 62 names as public compile-time constants, numbered in the ordinal
 * sort order of the names. Several names also appear in AtlasArenaArenaTop with different values;
 * RANK, for example, is 37 here and 44 there.
 */
using System;

public class AtlasArenaOpponent
{
	public const Int32 BACKGRADATION = 0;
	public const Int32 COMBATPOWER = 1;
	public const Int32 HINTFONT = 2;
	public const Int32 HINTLINE1 = 3;
	public const Int32 HINTLINE2 = 4;
	public const Int32 HINTLINE3 = 5;
	/// <summary>
	/// LISTBASEWIN1 to LISTBASEWIN6 are 6 to 11.
	/// </summary>
	public const Int32 LISTBASEWIN1 = 6;
	public const Int32 LISTBASEWIN2 = 7;
	public const Int32 LISTBASEWIN3 = 8;
	public const Int32 LISTBASEWIN4 = 9;
	public const Int32 LISTBASEWIN5 = 10;
	public const Int32 LISTBASEWIN6 = 11;
	/// <summary>
	/// The LISTCELLr_c names form a 6 by 4 grid laid out row by row from 12, so each value is 12 +
	/// (r - 1) * 4 + (c - 1). For row 3, column 2 that is 12 + 8 + 1 = 21 = LISTCELL3_2.
	/// </summary>
	public const Int32 LISTCELL1_1 = 12;
	public const Int32 LISTCELL1_2 = 13;
	public const Int32 LISTCELL1_3 = 14;
	public const Int32 LISTCELL1_4 = 15;
	public const Int32 LISTCELL2_1 = 16;
	public const Int32 LISTCELL2_2 = 17;
	public const Int32 LISTCELL2_3 = 18;
	public const Int32 LISTCELL2_4 = 19;
	public const Int32 LISTCELL3_1 = 20;
	public const Int32 LISTCELL3_2 = 21;
	public const Int32 LISTCELL3_3 = 22;
	public const Int32 LISTCELL3_4 = 23;
	public const Int32 LISTCELL4_1 = 24;
	public const Int32 LISTCELL4_2 = 25;
	public const Int32 LISTCELL4_3 = 26;
	public const Int32 LISTCELL4_4 = 27;
	public const Int32 LISTCELL5_1 = 28;
	public const Int32 LISTCELL5_2 = 29;
	public const Int32 LISTCELL5_3 = 30;
	public const Int32 LISTCELL5_4 = 31;
	public const Int32 LISTCELL6_1 = 32;
	public const Int32 LISTCELL6_2 = 33;
	public const Int32 LISTCELL6_3 = 34;
	public const Int32 LISTCELL6_4 = 35;
	public const Int32 LV = 36;
	public const Int32 RANK = 37;
	public const Int32 RANKBASE = 38;
	public const Int32 RANKLINE1 = 39;
	public const Int32 RANKLINE2 = 40;
	public const Int32 RANKLINE3 = 41;
	public const Int32 RANKLINE4 = 42;
	public const Int32 RANKLINE5 = 43;
	/// <summary>
	/// RANKTOP_n equals 44 + n only for n from 2 to 9, because RANKTOP_10 sorts right after
	/// RANKTOP_1 and takes 45.
	/// </summary>
	public const Int32 RANKTOP_1 = 44;
	public const Int32 RANKTOP_10 = 45;
	public const Int32 RANKTOP_2 = 46;
	public const Int32 RANKTOP_3 = 47;
	public const Int32 RANKTOP_4 = 48;
	public const Int32 RANKTOP_5 = 49;
	public const Int32 RANKTOP_6 = 50;
	public const Int32 RANKTOP_7 = 51;
	public const Int32 RANKTOP_8 = 52;
	public const Int32 RANKTOP_9 = 53;
	public const Int32 RATINGPOINT = 54;
	public const Int32 SWITCHLISTBATTLE_1 = 55;
	public const Int32 SWITCHLISTBATTLE_2 = 56;
	public const Int32 SWITCHLISTFRAME = 57;
	public const Int32 SWITCHLISTRANKING_1 = 58;
	public const Int32 SWITCHLISTRANKING_2 = 59;
	public const Int32 TITLE_1 = 60;
	public const Int32 TITLE_2 = 61;
	public const Int32 WINICON = 62;
}
