/*
 * Declares eighty-five integer constants valued 0 through 84, dense and in ordinal name order,
 * with no members beyond them. Its name set overlaps AtlasSortieBattle but adds and drops entries,
 * so shared names drift apart: RESOURCE1 is 66 here against 77 there.
 */
using UnityEngine;

public class AtlasSortieProbe {
	public const int ARROW1	= 0;
	public const int BACKBLACK	= 1;
	public const int BGLINE	= 2;
	public const int BLACKBUTTON01	= 3;
	public const int BLACKBUTTON02	= 4;
	public const int BRIEFINGFLAME01	= 5;
	public const int BRIEFINGFLAME02	= 6;
	public const int BRIEFINGFLAME03	= 7;
	public const int BRIEFINGFLAME04	= 8;
	public const int BRIEFINGFLAME05	= 9;
	public const int BRIEFINGFLAME06	= 10;
	public const int BRIEFINGFLAME07	= 11;
	public const int BRIEFINGFLAME08	= 12;
	public const int BRIEFINGFLAME09	= 13;
	public const int BRIEFINGFONT	= 14;
	public const int CIRCLE01	= 15;
	public const int CIRCLE02	= 16;
	public const int CONTENTFONT	= 17;
	/// <summary>
	/// COSTFLAME01 through COSTFLAME13 fill 18 to 30, so COSTFLAMEn is 17 plus n for n from 1 to
	/// 13; for example, COSTFLAME13 is 30. The same offset holds for the eleven COSTFLAME names in
	/// AtlasSortieBattle.
	/// </summary>
	public const int COSTFLAME01	= 18;
	public const int COSTFLAME02	= 19;
	public const int COSTFLAME03	= 20;
	public const int COSTFLAME04	= 21;
	public const int COSTFLAME05	= 22;
	public const int COSTFLAME06	= 23;
	public const int COSTFLAME07	= 24;
	public const int COSTFLAME08	= 25;
	public const int COSTFLAME09	= 26;
	public const int COSTFLAME10	= 27;
	public const int COSTFLAME11	= 28;
	public const int COSTFLAME12	= 29;
	public const int COSTFLAME13	= 30;
	public const int COSTLACKFONT	= 31;
	public const int FAULTFONT	= 32;
	public const int GIRLSSELECTBG01	= 33;
	public const int GIRLSSELECTBG02	= 34;
	public const int GIRLSSELECTBG03	= 35;
	public const int GRADATION	= 36;
	public const int GRAYBUTTON01	= 37;
	public const int GRAYBUTTON02	= 38;
	/// <summary>
	/// No HINT1 exists here, so HINT2 takes 39 directly after GRAYBUTTON02 at 38, and HINTn is 37
	/// plus n for n from 2 to 4.
	/// </summary>
	public const int HINT2	= 39;
	public const int HINT3	= 40;
	public const int HINT4	= 41;
	public const int LEADERFLAME1	= 42;
	public const int LEADERFLAME2	= 43;
	public const int LEADERFONT	= 44;
	public const int LINE01	= 45;
	public const int LINE02	= 46;
	public const int LINE03	= 47;
	public const int LINE04	= 48;
	public const int LINE05	= 49;
	public const int LINE06	= 50;
	public const int LINE07	= 51;
	public const int LINE08	= 52;
	public const int LINE09	= 53;
	public const int MISSION01	= 54;
	public const int MISSION02	= 55;
	public const int MISSION03	= 56;
	public const int MISSION04	= 57;
	public const int ORANGEBUTTON01	= 58;
	public const int ORANGEBUTTON02	= 59;
	/// <summary>
	/// PROBESTAR01 to PROBESTAR03 sort ahead of PROBESTARTFONT because a digit precedes T in
	/// ordinal order, giving them 60 to 62 before 63.
	/// </summary>
	public const int PROBESTAR01	= 60;
	public const int PROBESTAR02	= 61;
	public const int PROBESTAR03	= 62;
	public const int PROBESTARTFONT	= 63;
	public const int PROBETIMEFONT	= 64;
	public const int PROBEWINDOW	= 65;
	public const int RESOURCE1	= 66;
	public const int RESOURCE2	= 67;
	public const int RESOURCE3	= 68;
	public const int RESOURCE4	= 69;
	public const int SORTIEINGFONT	= 70;
	/// <summary>
	/// STAMENFLAME01 to STAMENFLAME10 run 71 to 80, so STAMENFLAMEn is 70 plus n; in
	/// AtlasSortieBattle the same ten run 86 to 95.
	/// </summary>
	public const int STAMENFLAME01	= 71;
	public const int STAMENFLAME02	= 72;
	public const int STAMENFLAME03	= 73;
	public const int STAMENFLAME04	= 74;
	public const int STAMENFLAME05	= 75;
	public const int STAMENFLAME06	= 76;
	public const int STAMENFLAME07	= 77;
	public const int STAMENFLAME08	= 78;
	public const int STAMENFLAME09	= 79;
	public const int STAMENFLAME10	= 80;
	public const int STAMENFONT	= 81;
	public const int STARTFONT	= 82;
	public const int TEAM	= 83;
	public const int WHITE	= 84;
}
