/*
 * Declares six state constants from 0 to 5 and, in a separate run starting again at 0, eighty-four
 * part constants from BASE at 0 to HPENEMY1 at 83. The states come in IN and LOOP pairs, where
 * each IN is even and its LOOP is the next value; for example, GAGE_IN is 2 and GAGE_LOOP is 3.
 * The enemy and user blocks mirror each other at a fixed offset.
 */
using UnityEngine;

public class AeArenaResultStatusFlow
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int IN = 0;
	public const int LOOP = 1;
	public const int GAGE_IN = 2;
	public const int GAGE_LOOP = 3;
	public const int RATINGPOINT_IN = 4;
	public const int RATINGPOINT_LOOP = 5;
	public const int BASE = 0;
	public const int GRADATION = 1;
	public const int BASEOUTLINET = 2;
	public const int BASEOUTLINETR = 3;
	public const int BASEOUTLINETL = 4;
	public const int BASEOUTLINEL = 5;
	public const int BASEOUTLINER = 6;
	public const int BASEOUTLINEBL = 7;
	public const int BASEOUTLINEB = 8;
	public const int BASEOUTLINEBR = 9;
	public const int DECOLINE1_5 = 10;
	public const int DECOLINE1_4 = 11;
	public const int DECOLINE1_3 = 12;
	public const int DECOLINE1_2 = 13;
	public const int DECOLINE1_1 = 14;
	public const int DECOLINE2_1 = 15;
	public const int DECOLINE2_2 = 16;
	public const int DECOLINE2_3 = 17;
	public const int DECOLINE2_4 = 18;
	public const int DECOLINE2_5 = 19;
	public const int FONTL01 = 20;
	public const int INSIDELINE2 = 21;
	public const int INSIDELINE1 = 22;
	public const int ENEMYRATINGPOINTBASE = 23;
	public const int RATINGPOINT2 = 24;
	/// <summary>
	/// The enemy digit constants fill 25 to 33, with ENEMYRATINGDOT at 31 between the hundreds and
	/// tens digits. Each matching user constant is 13 higher, so USERRATINGPOINT_NUM1 is 46 and
	/// USERRATINGDOT is 44.
	/// </summary>
	public const int ENEMYRATINGPOINT_NUM10000000 = 25;
	public const int ENEMYRATINGPOINT_NUM1000000 = 26;
	public const int ENEMYRATINGPOINT_NUM100000 = 27;
	public const int ENEMYRATINGPOINT_NUM10000 = 28;
	public const int ENEMYRATINGPOINT_NUM1000 = 29;
	public const int ENEMYRATINGPOINT_NUM100 = 30;
	public const int ENEMYRATINGDOT = 31;
	public const int ENEMYRATINGPOINT_NUM10 = 32;
	public const int ENEMYRATINGPOINT_NUM1 = 33;
	/// <summary>
	/// ENEMYRANKFRAME at 34 and ENEMYARENARNAK at 35 likewise sit 13 below USERRANKFRAME and
	/// USERARENARNAK.
	/// </summary>
	public const int ENEMYRANKFRAME = 34;
	public const int ENEMYARENARNAK = 35;
	public const int USERRATINGPOINTBASE = 36;
	public const int RATINGPOINT1 = 37;
	public const int USERRATINGPOINT_NUM10000000 = 38;
	public const int USERRATINGPOINT_NUM1000000 = 39;
	public const int USERRATINGPOINT_NUM100000 = 40;
	public const int USERRATINGPOINT_NUM10000 = 41;
	public const int USERRATINGPOINT_NUM1000 = 42;
	public const int USERRATINGPOINT_NUM100 = 43;
	public const int USERRATINGDOT = 44;
	public const int USERRATINGPOINT_NUM10 = 45;
	public const int USERRATINGPOINT_NUM1 = 46;
	public const int USERRANKFRAME = 47;
	public const int USERARENARNAK = 48;
	/// <summary>
	/// Three groups of four follow, each in enemy down, enemy up, user down, user up order. The
	/// plain entries are at 49 to 52, the EF entries at 53 to 56 and the POINT entries at 57 to 60.
	/// </summary>
	public const int ENEMYRATINGDOWN = 49;
	public const int ENEMYRATINGUP = 50;
	public const int USERRATINGDOWN = 51;
	public const int USERRATINGUP = 52;
	public const int ENEMYRATINGDOWNEF = 53;
	public const int ENEMYRATINGUPEF = 54;
	public const int USERRATINGDOWNEF = 55;
	public const int USERRATINGUPEF = 56;
	public const int ENEMYRATINGPOINTDOWN = 57;
	public const int ENEMYRATINGPOINTUP = 58;
	public const int USERRATINGPOINTDOWN = 59;
	public const int USERRATINGPOINTUP = 60;
	public const int ENEMYRANKBASE = 61;
	public const int ENEMYNAMEBASE2_2 = 62;
	public const int ENEMYNAMEBASE2_1 = 63;
	public const int ENEMYLEVEL = 64;
	public const int ENEMYNAME = 65;
	public const int USERRANKBASE = 66;
	public const int USERNAMEBASE1_2 = 67;
	public const int USERNAMEBASE1_1 = 68;
	public const int USERLEVEL = 69;
	public const int USERNAME = 70;
	public const int GAGEPOS = 71;
	public const int HPGIRLSBIG = 72;
	/// <summary>
	/// HPGIRLSn is 78 minus n and HPENEMYn is 84 minus n, so HPGIRLS1 is 77 and HPENEMY5 is 79.
	/// Each group is led by its BIG entry.
	/// </summary>
	public const int HPGIRLS5 = 73;
	public const int HPGIRLS4 = 74;
	public const int HPGIRLS3 = 75;
	public const int HPGIRLS2 = 76;
	public const int HPGIRLS1 = 77;
	public const int HPENEMYBIG = 78;
	public const int HPENEMY5 = 79;
	public const int HPENEMY4 = 80;
	public const int HPENEMY3 = 81;
	public const int HPENEMY2 = 82;
	public const int HPENEMY1 = 83;
}
