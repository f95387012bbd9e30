/*
 * Names 87 integer indices, 0 through 86, with each value used once. Most pieces come in numbered
 * runs, so a member's value follows from its number; some runs count up, some count down, and a
 * few single slots sit between them. C# const values are compiled into each user, so inserting a
 * slot shifts every later value, and every user must then be rebuilt.
 */
using UnityEngine;

public class AeSortieBattleMemberBase
{
	public const int BACKBLACK = 0;
	public const int SORTIEBUTTON = 1;
	public const int SORTIEBUTTONEF = 2;
	public const int RESERVE = 3;
	/// <summary>
	/// ARROWBn is 3 + n (4 to 8), and ARROWTn is 8 + n (9 to 13).
	/// </summary>
	public const int ARROWB1 = 4;
	public const int ARROWB2 = 5;
	public const int ARROWB3 = 6;
	public const int ARROWB4 = 7;
	public const int ARROWB5 = 8;
	public const int ARROWT1 = 9;
	public const int ARROWT2 = 10;
	public const int ARROWT3 = 11;
	public const int ARROWT4 = 12;
	public const int ARROWT5 = 13;
	public const int LEADERFLAME2 = 14;
	public const int LEADERFLAME1 = 15;
	public const int LEADERFONT = 16;
	/// <summary>
	/// STAMENFLAMEn is 16 + n, covering 17 to 26. The same counting-up pattern gives COSTFLAMEn as
	/// 36 + n (37 to 47) and BRIEFINGFLAMEn as 48 + n (49 to 57).
	/// </summary>
	public const int STAMENFLAME01 = 17;
	public const int STAMENFLAME02 = 18;
	public const int STAMENFLAME03 = 19;
	public const int STAMENFLAME04 = 20;
	public const int STAMENFLAME05 = 21;
	public const int STAMENFLAME06 = 22;
	public const int STAMENFLAME07 = 23;
	public const int STAMENFLAME08 = 24;
	public const int STAMENFLAME09 = 25;
	public const int STAMENFLAME10 = 26;
	public const int STAMENFONT = 27;
	public const int TEAM = 28;
	/// <summary>
	/// The hint run counts down, with a font after every third slot: HINT6 to HINT4 take 29 to 31,
	/// HINTFONT2 is 32, HINT3 to HINT1 take 33 to 35, and HINTFONT1 is 36.
	/// </summary>
	public const int HINT6 = 29;
	public const int HINT5 = 30;
	public const int HINT4 = 31;
	public const int HINTFONT2 = 32;
	public const int HINT3 = 33;
	public const int HINT2 = 34;
	public const int HINT1 = 35;
	public const int HINTFONT1 = 36;
	public const int COSTFLAME01 = 37;
	public const int COSTFLAME02 = 38;
	public const int COSTFLAME03 = 39;
	public const int COSTFLAME04 = 40;
	public const int COSTFLAME05 = 41;
	public const int COSTFLAME06 = 42;
	public const int COSTFLAME07 = 43;
	public const int COSTFLAME08 = 44;
	public const int COSTFLAME09 = 45;
	public const int COSTFLAME10 = 46;
	public const int COSTFLAME11 = 47;
	public const int MOVECOUNTFONT = 48;
	public const int BRIEFINGFLAME01 = 49;
	public const int BRIEFINGFLAME02 = 50;
	public const int BRIEFINGFLAME03 = 51;
	public const int BRIEFINGFLAME04 = 52;
	public const int BRIEFINGFLAME05 = 53;
	public const int BRIEFINGFLAME06 = 54;
	public const int BRIEFINGFLAME07 = 55;
	public const int BRIEFINGFLAME08 = 56;
	public const int BRIEFINGFLAME09 = 57;
	public const int BRIEFINGFONT = 58;
	public const int CONTENTFONT = 59;
	public const int PARTNERSELECTARROWL1 = 60;
	public const int PARTNERSELECTARROWL2 = 61;
	public const int PARTNERSELECTARROWL3 = 62;
	public const int PARTNERSELECTARROWR1 = 63;
	public const int PARTNERSELECTARROWR2 = 64;
	public const int PARTNERSELECTARROWR3 = 65;
	/// <summary>
	/// The order here is 3, 2, 1, 4, so RESOURCE4 is 69, the last of the four.
	/// </summary>
	public const int RESOURCE3 = 66;
	public const int RESOURCE2 = 67;
	public const int RESOURCE1 = 68;
	public const int RESOURCE4 = 69;
	public const int TEAMNAME = 70;
	public const int CONTENT = 71;
	public const int RESERVEPOS = 72;
	/// <summary>
	/// The _2 run at 73 to 76 and the _1 run at 77 to 80 list the same four names in the same
	/// order, so each _1 value is its _2 value + 4; for example, PHOTON_1 is 74 + 4 = 78.
	/// </summary>
	public const int RAREMETAL_2 = 73;
	public const int PHOTON_2 = 74;
	public const int GRAVITON_2 = 75;
	public const int NANOMACHINE_2 = 76;
	public const int RAREMETAL_1 = 77;
	public const int PHOTON_1 = 78;
	public const int GRAVITON_1 = 79;
	public const int NANOMACHINE_1 = 80;
	public const int MOVECOUNT = 81;
	public const int TEAMSWIPEAREA = 82;
	public const int FINDMARK = 83;
	public const int FINDTEXT = 84;
	public const int FINDTOTAL = 85;
	public const int FINDNUM = 86;
}
