/*
 * Gives the integers 0 through 67 names as public compile-time constants, numbered without gaps in
 * the ordinal sort order of the names. Const values are copied into callers at compile time, so
 * inserting a name, which shifts every later value, requires rebuilding every caller.
 */
using System;

public class AtlasArenaArenaTop
{
	public const Int32 AGGREGATEMARK = 0;
	public const Int32 ARENABP = 1;
	public const Int32 ARENABPFONT = 2;
	public const Int32 ARENABPFRAME = 3;
	public const Int32 ARENABPFRAMEC = 4;
	public const Int32 ARENABPFRAMEL = 5;
	public const Int32 ARENABPFRAMER = 6;
	public const Int32 ARENABPREPAIRALL = 7;
	public const Int32 ARENABPREPAIRBTN = 8;
	public const Int32 ARENABPREPAIRONE = 9;
	public const Int32 ARENALISTTITLE1 = 10;
	public const Int32 ARENALISTTITLE2 = 11;
	public const Int32 ARENARANKINGFONT = 12;
	/// <summary>
	/// ARENATOPWIN1_1 to ARENATOPWIN1_5 are 13 to 17, so ARENATOPWIN1_1 + (k - 1) gives part k.
	/// </summary>
	public const Int32 ARENATOPWIN1_1 = 13;
	public const Int32 ARENATOPWIN1_2 = 14;
	public const Int32 ARENATOPWIN1_3 = 15;
	public const Int32 ARENATOPWIN1_4 = 16;
	public const Int32 ARENATOPWIN1_5 = 17;
	public const Int32 ARROW1 = 18;
	public const Int32 ARROW2 = 19;
	public const Int32 BACKBLACK = 20;
	public const Int32 BACKGRADATION = 21;
	public const Int32 BTNBASE1 = 22;
	public const Int32 BTNFONT1 = 23;
	public const Int32 BTNFONT2 = 24;
	public const Int32 COMBATPOWER = 25;
	/// <summary>
	/// DECOPARTS1 to DECOPARTS4 are 26 to 29, one apart.
	/// </summary>
	public const Int32 DECOPARTS1 = 26;
	public const Int32 DECOPARTS2 = 27;
	public const Int32 DECOPARTS3 = 28;
	public const Int32 DECOPARTS4 = 29;
	public const Int32 HELPBTN = 30;
	public const Int32 HINTFONT = 31;
	public const Int32 HINTLINE1 = 32;
	public const Int32 HINTLINE2 = 33;
	public const Int32 HINTLINE3 = 34;
	public const Int32 LASTRANKINGBTN = 35;
	public const Int32 LEADERFLAME1 = 36;
	public const Int32 LEADERFLAME2 = 37;
	public const Int32 LEADERFONT = 38;
	public const Int32 MISSIONBTN = 39;
	public const Int32 NOTENOUGHBTN = 40;
	public const Int32 NOTREADYBTN = 41;
	public const Int32 OPPONENTBTN = 42;
	public const Int32 PUSHMARK = 43;
	public const Int32 RANK = 44;
	public const Int32 RANKINGBTN = 45;
	/// <summary>
	/// RANKLINE1 to RANKLINE5 are 46 to 50, one apart.
	/// </summary>
	public const Int32 RANKLINE1 = 46;
	public const Int32 RANKLINE2 = 47;
	public const Int32 RANKLINE3 = 48;
	public const Int32 RANKLINE4 = 49;
	public const Int32 RANKLINE5 = 50;
	public const Int32 RATINGPOINT = 51;
	public const Int32 SORTIEBUTTONEF = 52;
	/// <summary>
	/// The two-digit suffixes keep sort order and numeric order the same, so STAMENFLAME01 + (n -
	/// 1) gives frame n for n from 1 to 10; for n = 10 that is 53 + 9 = 62 = STAMENFLAME10.
	/// </summary>
	public const Int32 STAMENFLAME01 = 53;
	public const Int32 STAMENFLAME02 = 54;
	public const Int32 STAMENFLAME03 = 55;
	public const Int32 STAMENFLAME04 = 56;
	public const Int32 STAMENFLAME05 = 57;
	public const Int32 STAMENFLAME06 = 58;
	public const Int32 STAMENFLAME07 = 59;
	public const Int32 STAMENFLAME08 = 60;
	public const Int32 STAMENFLAME09 = 61;
	public const Int32 STAMENFLAME10 = 62;
	public const Int32 STAMENFONT = 63;
	public const Int32 TEAM = 64;
	public const Int32 TERMMARK = 65;
	public const Int32 TITLE = 66;
	public const Int32 VRBADGE = 67;
}
