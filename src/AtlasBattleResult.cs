/*
 * Gives the integers 0 through 88 names as public compile-time constants, in the ordinal sort
 * order of the names. Many names match AtlasArenaArenaResult, but names found only here, such as
 * DROPBONUSGG1 and the LABEL groups, shift the later values. The same name therefore usually maps
 * to a different number in each class; TEAM1 is 81 here and 79 there.
 */
using System;

public class AtlasBattleResult
{
	public const Int32 BG = 0;
	public const Int32 BLACK = 1;
	public const Int32 CIRCLE = 2;
	public const Int32 CIRCLER01 = 3;
	public const Int32 CIRCLER02 = 4;
	public const Int32 DECOLINE1 = 5;
	public const Int32 DECOLINE2 = 6;
	public const Int32 DROPBONUSGG1 = 7;
	public const Int32 DROPBONUSGG2 = 8;
	public const Int32 DROPBONUSGG3 = 9;
	public const Int32 DROPBONUSMATERIAL = 10;
	public const Int32 DROPFRAMEBASE = 11;
	public const Int32 DROPFRAMEBASE2 = 12;
	public const Int32 EXPFONTNEXT1 = 13;
	public const Int32 EXPFONTNEXT2 = 14;
	public const Int32 EXPGAGE = 15;
	public const Int32 EXPGAGEBASE = 16;
	public const Int32 FONTL01 = 17;
	public const Int32 FONTLV1 = 18;
	public const Int32 FONTLV2 = 19;
	public const Int32 FONTM01 = 20;
	public const Int32 FONTM02 = 21;
	public const Int32 FONTM04 = 22;
	public const Int32 FONTM07 = 23;
	public const Int32 FONTM08 = 24;
	public const Int32 FONTM09 = 25;
	public const Int32 FONTS02 = 26;
	public const Int32 FONTS03 = 27;
	public const Int32 FONTS05 = 28;
	public const Int32 GAGECHIP01 = 29;
	public const Int32 GAGECHIP02 = 30;
	public const Int32 GAGEFRAME = 31;
	public const Int32 GIRLSCELLBASE = 32;
	public const Int32 GIRLSNAMEBASE = 33;
	public const Int32 GIRLSNAMECELL1 = 34;
	public const Int32 GIRLSNAMECELL2 = 35;
	public const Int32 GRADATION2 = 36;
	public const Int32 ICONFRAME01 = 37;
	public const Int32 KAZARI = 38;
	/// <summary>
	/// LABELBASEa_b fill 39 to 42 row by row, giving 39 + (a - 1) * 2 + (b - 1), e.g. LABELBASE2_1
	/// = 41. The LABELFONTa_b names use the same layout starting at 43.
	/// </summary>
	public const Int32 LABELBASE1_1 = 39;
	public const Int32 LABELBASE1_2 = 40;
	public const Int32 LABELBASE2_1 = 41;
	public const Int32 LABELBASE2_2 = 42;
	public const Int32 LABELFONT1_1 = 43;
	public const Int32 LABELFONT1_2 = 44;
	public const Int32 LABELFONT2_1 = 45;
	public const Int32 LABELFONT2_2 = 46;
	public const Int32 LIGHTBLUE = 47;
	public const Int32 LVMAXICON = 48;
	public const Int32 MVPFONT = 49;
	public const Int32 MVPICON = 50;
	public const Int32 NEXTBTN = 51;
	/// <summary>
	/// Here RANK01 through RANK05 take the consecutive values 52 to 56, so RANK01 + (n - 1) selects
	/// rank n, unlike the matching names in AtlasArenaArenaResult.
	/// </summary>
	public const Int32 RANK01 = 52;
	public const Int32 RANK02 = 53;
	public const Int32 RANK03 = 54;
	public const Int32 RANK04 = 55;
	public const Int32 RANK05 = 56;
	public const Int32 RANKFONT01 = 57;
	public const Int32 RANKFONT02 = 58;
	public const Int32 RANKFONT03 = 59;
	/// <summary>
	/// RANKSTAR1 to RANKSTAR6 are 60 to 65, one apart.
	/// </summary>
	public const Int32 RANKSTAR1 = 60;
	public const Int32 RANKSTAR2 = 61;
	public const Int32 RANKSTAR3 = 62;
	public const Int32 RANKSTAR4 = 63;
	public const Int32 RANKSTAR5 = 64;
	public const Int32 RANKSTAR6 = 65;
	public const Int32 RESULTBASE = 66;
	public const Int32 RESULTBASELINE1 = 67;
	public const Int32 RESULTBASELINE2 = 68;
	public const Int32 RESULTFONT01 = 69;
	public const Int32 RESULTLINE1 = 70;
	public const Int32 RESULTLINE2 = 71;
	public const Int32 RESULTLINE3 = 72;
	public const Int32 RESULTNEW = 73;
	/// <summary>
	/// RESULTWINDOW1 to RESULTWINDOW3 are 74 to 76, and RESULTWINFRAME1_1 to RESULTWINFRAME3_1 are
	/// 78 to 80.
	/// </summary>
	public const Int32 RESULTWINDOW1 = 74;
	public const Int32 RESULTWINDOW2 = 75;
	public const Int32 RESULTWINDOW3 = 76;
	public const Int32 RESULTWINDOWBASE = 77;
	public const Int32 RESULTWINFRAME1_1 = 78;
	public const Int32 RESULTWINFRAME2_1 = 79;
	public const Int32 RESULTWINFRAME3_1 = 80;
	public const Int32 TEAM1 = 81;
	public const Int32 TEAM2 = 82;
	public const Int32 TEAM3 = 83;
	public const Int32 TEAM4 = 84;
	public const Int32 USERLVUPWIN1 = 85;
	public const Int32 USERLVUPWIN2 = 86;
	public const Int32 USERLVUPWIN3 = 87;
	public const Int32 USERRANK = 88;
}
