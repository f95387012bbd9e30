/*
 * Gives fixed integer values to 103 named parts, numbered 0 to 102 with no gaps. It repeats the
 * part list of AeGirlsPowerUpEffect with insertions: four RAINBOWLINE entries after BG, ten
 * PARTICLE02 entries after the PARTICLE01 runs, and FLASHBLACK at the end. Each insertion shifts
 * every later shared name, so the same name differs by 4 or 14 between the two classes;
 * CIRCLE02_01BR is 1 there and 5 here, and FLASHWHITE is 83 there and 97 here.
 */
using UnityEngine;

public class AeGirlsPowerUpEffect2 {
	public const int BG = 0;
	/// <summary>
	/// RAINBOWLINE runs from 4 down to 1, so RAINBOWLINEn is 5 - n; RAINBOWLINE1 is 4.
	/// </summary>
	public const int RAINBOWLINE4 = 1;
	public const int RAINBOWLINE3 = 2;
	public const int RAINBOWLINE2 = 3;
	public const int RAINBOWLINE1 = 4;
	/// <summary>
	/// The CIRCLE02 runs keep the BR, TR, BL, TL order; run n starts at 4n + 1, so run 01 starts at
	/// 5 and run 10 at 41.
	/// </summary>
	public const int CIRCLE02_01BR = 5;
	public const int CIRCLE02_01TR = 6;
	public const int CIRCLE02_01BL = 7;
	public const int CIRCLE02_01TL = 8;
	public const int CIRCLE02_02BR = 9;
	public const int CIRCLE02_02TR = 10;
	public const int CIRCLE02_02BL = 11;
	public const int CIRCLE02_02TL = 12;
	public const int CIRCLE02_03BR = 13;
	public const int CIRCLE02_03TR = 14;
	public const int CIRCLE02_03BL = 15;
	public const int CIRCLE02_03TL = 16;
	public const int CIRCLE02_04BR = 17;
	public const int CIRCLE02_04TR = 18;
	public const int CIRCLE02_04BL = 19;
	public const int CIRCLE02_04TL = 20;
	public const int CIRCLE02_05BR = 21;
	public const int CIRCLE02_05TR = 22;
	public const int CIRCLE02_05BL = 23;
	public const int CIRCLE02_05TL = 24;
	public const int CIRCLE02_06BR = 25;
	public const int CIRCLE02_06TR = 26;
	public const int CIRCLE02_06BL = 27;
	public const int CIRCLE02_06TL = 28;
	public const int CIRCLE02_07BR = 29;
	public const int CIRCLE02_07TR = 30;
	public const int CIRCLE02_07BL = 31;
	public const int CIRCLE02_07TL = 32;
	public const int CIRCLE02_08BR = 33;
	public const int CIRCLE02_08TR = 34;
	public const int CIRCLE02_08BL = 35;
	public const int CIRCLE02_08TL = 36;
	public const int CIRCLE02_09BR = 37;
	public const int CIRCLE02_09TR = 38;
	public const int CIRCLE02_09BL = 39;
	public const int CIRCLE02_09TL = 40;
	public const int CIRCLE02_10BR = 41;
	public const int CIRCLE02_10TR = 42;
	public const int CIRCLE02_10BL = 43;
	public const int CIRCLE02_10TL = 44;
	public const int CIRCLE01_1BR = 45;
	public const int CIRCLE01_1TR = 46;
	public const int CIRCLE01_1BL = 47;
	public const int CIRCLE01_1TL = 48;
	public const int CIRCLE01_2BR = 49;
	public const int CIRCLE01_2TR = 50;
	public const int CIRCLE01_2BL = 51;
	public const int CIRCLE01_2TL = 52;
	public const int CIRCLE01_2R = 53;
	public const int CIRCLE01_2B = 54;
	public const int CIRCLE01_2L = 55;
	public const int CIRCLE01_2T = 56;
	public const int PARTICLELINE01 = 57;
	public const int PARTICLELINE02 = 58;
	public const int PARTICLELINE03 = 59;
	public const int PARTICLELINE04 = 60;
	public const int PARTICLELINE05 = 61;
	public const int PARTICLELINE06 = 62;
	public const int PARTICLELINE07 = 63;
	public const int PARTICLELINE08 = 64;
	public const int PARTICLELINE09 = 65;
	public const int PARTICLELINE10 = 66;
	public const int PARTICLELINE11 = 67;
	public const int PARTICLELINE12 = 68;
	public const int PARTICLELINE13 = 69;
	public const int PARTICLELINE14 = 70;
	public const int PARTICLELINE15 = 71;
	public const int PARTICLELINE16 = 72;
	public const int PARTICLE01R7 = 73;
	public const int PARTICLE01R6 = 74;
	public const int PARTICLE01R5 = 75;
	public const int PARTICLE01R4 = 76;
	public const int PARTICLE01R3 = 77;
	public const int PARTICLE01R2 = 78;
	public const int PARTICLE01R1 = 79;
	public const int PARTICLE01L7 = 80;
	public const int PARTICLE01L6 = 81;
	public const int PARTICLE01L5 = 82;
	public const int PARTICLE01L4 = 83;
	public const int PARTICLE01L3 = 84;
	public const int PARTICLE01L2 = 85;
	public const int PARTICLE01L1 = 86;
	/// <summary>
	/// PARTICLE02 counts down from 10, so PARTICLE02_n is 97 - n; PARTICLE02_10 is 87 and
	/// PARTICLE02_1 is 96.
	/// </summary>
	public const int PARTICLE02_10 = 87;
	public const int PARTICLE02_9 = 88;
	public const int PARTICLE02_8 = 89;
	public const int PARTICLE02_7 = 90;
	public const int PARTICLE02_6 = 91;
	public const int PARTICLE02_5 = 92;
	public const int PARTICLE02_4 = 93;
	public const int PARTICLE02_3 = 94;
	public const int PARTICLE02_2 = 95;
	public const int PARTICLE02_1 = 96;
	public const int FLASHWHITE = 97;
	public const int CIRCLE03BR = 98;
	public const int CIRCLE03TR = 99;
	public const int CIRCLE03BL = 100;
	public const int CIRCLE03TL = 101;
	/// <summary>
	/// FLASHBLACK has no counterpart in AeGirlsPowerUpEffect and is the highest value here.
	/// </summary>
	public const int FLASHBLACK = 102;
}
