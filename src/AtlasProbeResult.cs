/*
 * Names 50 integer constants, 0 to 49, numbered in the character-code order of their names, with
 * no methods or state. BASICREWARD1 through CIRCLE hold the same values, 0 to 5, here and in
 * AtlasQuestResult. After that the two classes part: FONTL01 is 8 here and 6 there.
 */
using UnityEngine;

public class AtlasProbeResult
{
	public const int BASICREWARD1				= 0;
	public const int BASICREWARD2				= 1;
	public const int BASICREWARD3				= 2;
	public const int BASICREWARD4				= 3;
	public const int BLACK						= 4;
	public const int CIRCLE						= 5;
	public const int EXPFONTNEXT1				= 6;
	public const int EXPFONTNEXT2				= 7;
	public const int FONTL01					= 8;
	public const int FONTLV1					= 9;
	public const int FONTLV2					= 10;
	public const int FONTM01					= 11;
	public const int FONTM06					= 12;
	public const int FONTS07					= 13;
	public const int GIRLSCELLBASE				= 14;
	public const int GIRLSNAMEBASE				= 15;
	public const int GIRLSNAMECELL1				= 16;
	public const int GIRLSNAMECELL2				= 17;
	public const int ICONFRAME01				= 18;
	public const int KAZARI						= 19;
	public const int LIGHTBLUE					= 20;
	public const int LVMAXICON					= 21;
	public const int NEXTBTN					= 22;
	/// <summary>
	/// PROBETEAM0 to PROBETEAM3 are 23 to 26, so PROBETEAM0 + n gives PROBETEAMn for n from 0 to 3.
	/// </summary>
	public const int PROBETEAM0					= 23;
	public const int PROBETEAM1					= 24;
	public const int PROBETEAM2					= 25;
	public const int PROBETEAM3					= 26;
	/// <summary>
	/// RANKSTAR1 to RANKSTAR6 are 27 to 32, so RANKSTAR1 + (n − 1) gives RANKSTARn; n = 7 would
	/// give 33, which is RESULTBASE.
	/// </summary>
	public const int RANKSTAR1					= 27;
	public const int RANKSTAR2					= 28;
	public const int RANKSTAR3					= 29;
	public const int RANKSTAR4					= 30;
	public const int RANKSTAR5					= 31;
	public const int RANKSTAR6					= 32;
	public const int RESULTBASE					= 33;
	public const int RESULTBASELINE1			= 34;
	public const int RESULTBASELINE2			= 35;
	public const int RESULTFONT1				= 36;
	public const int RESULTFONT2				= 37;
	public const int RESULTFONT3				= 38;
	public const int RESULTLINE1				= 39;
	public const int RESULTLINE2				= 40;
	public const int RESULTLINE3				= 41;
	public const int RESULTWINDOW1				= 42;
	public const int RESULTWINDOW2				= 43;
	public const int RESULTWINDOW3				= 44;
	public const int RESULTWINDOWBASE			= 45;
	public const int RESULTWINFRAME1_1			= 46;
	public const int RESULTWINFRAME2_1			= 47;
	public const int RESULTWINFRAME3_1			= 48;
	public const int USERRANK					= 49;
}
