/*
 * Gives the integers 0 through 96 names as public compile-time constants, assigned in the ordinal
 * sort order of the names. Many names also appear in AtlasBattleResult, and the values agree there
 * for BG through DECOLINE2 (0 to 6) but not after: DROPFRAMEBASE is 7 here and 11 there, so a
 * constant must come from the class that matches the data it indexes. Const values are copied into
 * calling code when that code compiles, so renumbering here means rebuilding every caller.
 */
using System;

public class AtlasArenaArenaResult
{
	public const Int32 BG = 0;
	public const Int32 BLACK = 1;
	public const Int32 CIRCLE = 2;
	public const Int32 CIRCLER01 = 3;
	public const Int32 CIRCLER02 = 4;
	public const Int32 DECOLINE1 = 5;
	public const Int32 DECOLINE2 = 6;
	public const Int32 DROPFRAMEBASE = 7;
	public const Int32 DROPFRAMEBASE2 = 8;
	public const Int32 EXPFONTNEXT1 = 9;
	public const Int32 EXPFONTNEXT2 = 10;
	public const Int32 EXPGAGE = 11;
	public const Int32 EXPGAGEBASE = 12;
	public const Int32 FONTL01 = 13;
	public const Int32 FONTLV1 = 14;
	public const Int32 FONTLV2 = 15;
	/// <summary>
	/// The FONTM suffixes 01, 02, 04, 07, 08 and 09 map to the consecutive values 16 to 21, so a
	/// suffix cannot be added to a base value; FONTM01 + 3 is 19, which is FONTM07.
	/// </summary>
	public const Int32 FONTM01 = 16;
	public const Int32 FONTM02 = 17;
	public const Int32 FONTM04 = 18;
	public const Int32 FONTM07 = 19;
	public const Int32 FONTM08 = 20;
	public const Int32 FONTM09 = 21;
	public const Int32 FONTS02 = 22;
	public const Int32 FONTS03 = 23;
	public const Int32 FONTS05 = 24;
	public const Int32 GAGECHIP01 = 25;
	public const Int32 GAGECHIP02 = 26;
	public const Int32 GAGEFRAME = 27;
	public const Int32 GIRLSCELLBASE = 28;
	public const Int32 GIRLSNAMEBASE = 29;
	public const Int32 GIRLSNAMECELL1 = 30;
	public const Int32 GIRLSNAMECELL2 = 31;
	public const Int32 GRADATION2 = 32;
	public const Int32 ICONFRAME01 = 33;
	public const Int32 KAZARI = 34;
	public const Int32 LIGHTBLUE = 35;
	public const Int32 LVMAXICON = 36;
	public const Int32 MVPFONT = 37;
	public const Int32 MVPICON = 38;
	public const Int32 NEXTBTN = 39;
	/// <summary>
	/// RANK01, RANK02, RANK04 and RANK05 take the consecutive values 40 to 43, so the digit in a
	/// name is not an offset: RANK01 + 3 is 43, which is RANK05, not RANK04.
	/// </summary>
	public const Int32 RANK01 = 40;
	public const Int32 RANK02 = 41;
	public const Int32 RANK04 = 42;
	public const Int32 RANK05 = 43;
	public const Int32 RANKFONT01 = 44;
	public const Int32 RANKFONT03 = 45;
	public const Int32 RANKFRAME1 = 46;
	public const Int32 RANKFRAME2 = 47;
	/// <summary>
	/// RANKSTAR1 to RANKSTAR6 run from 48 to 53, so RANKSTAR1 + (n - 1) selects star n for n from 1
	/// to 6.
	/// </summary>
	public const Int32 RANKSTAR1 = 48;
	public const Int32 RANKSTAR2 = 49;
	public const Int32 RANKSTAR3 = 50;
	public const Int32 RANKSTAR4 = 51;
	public const Int32 RANKSTAR5 = 52;
	public const Int32 RANKSTAR6 = 53;
	/// <summary>
	/// RATINGPOINT0 to RATINGPOINT9 are 54 to 63, so RATINGPOINT0 + d gives digit d; d = 9 yields
	/// 63.
	/// </summary>
	public const Int32 RATINGPOINT0 = 54;
	public const Int32 RATINGPOINT1 = 55;
	public const Int32 RATINGPOINT2 = 56;
	public const Int32 RATINGPOINT3 = 57;
	public const Int32 RATINGPOINT4 = 58;
	public const Int32 RATINGPOINT5 = 59;
	public const Int32 RATINGPOINT6 = 60;
	public const Int32 RATINGPOINT7 = 61;
	public const Int32 RATINGPOINT8 = 62;
	public const Int32 RATINGPOINT9 = 63;
	public const Int32 RATINGPOINTBASE1 = 64;
	public const Int32 RATINGPOINTBASE2 = 65;
	public const Int32 RATINGPOINTDOT = 66;
	public const Int32 RESULTBASE = 67;
	public const Int32 RESULTBASELINE1 = 68;
	public const Int32 RESULTBASELINE2 = 69;
	public const Int32 RESULTFONT01 = 70;
	public const Int32 RESULTLINE1 = 71;
	public const Int32 RESULTLINE3 = 72;
	public const Int32 RESULTNEW = 73;
	public const Int32 RESULTWINDOW1 = 74;
	public const Int32 RESULTWINDOW3 = 75;
	public const Int32 RESULTWINDOWBASE = 76;
	public const Int32 RESULTWINFRAME1_1 = 77;
	public const Int32 RESULTWINFRAME3_1 = 78;
	/// <summary>
	/// TEAM1 to TEAM4 are 79 to 82, one apart.
	/// </summary>
	public const Int32 TEAM1 = 79;
	public const Int32 TEAM2 = 80;
	public const Int32 TEAM3 = 81;
	public const Int32 TEAM4 = 82;
	public const Int32 UPDOWNFONTL1 = 83;
	public const Int32 UPDOWNFONTL2 = 84;
	public const Int32 UPDOWNFONTR1 = 85;
	public const Int32 UPDOWNFONTR2 = 86;
	public const Int32 USERLVUPWIN1 = 87;
	public const Int32 USERLVUPWIN2 = 88;
	public const Int32 USERLVUPWIN3 = 89;
	public const Int32 USERNAMEBASE1_1 = 90;
	public const Int32 USERNAMEBASE1_2 = 91;
	public const Int32 USERNAMEBASE2_1 = 92;
	public const Int32 USERNAMEBASE2_2 = 93;
	public const Int32 USERRANK = 94;
	public const Int32 USERRANKBASE1 = 95;
	public const Int32 USERRANKBASE2 = 96;
}
