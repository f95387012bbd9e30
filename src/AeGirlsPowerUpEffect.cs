/*
 * Gives fixed integer values to 88 named parts, numbered 0 to 87 with no gaps or repeats, so the
 * largest value plus one equals the count. Because they are const, each value is copied into the
 * code that reads it at compile time, so renumbering needs every user rebuilt.
 * AeGirlsPowerUpEffect2 reuses most of these names with different numbers, so a value from one
 * class cannot stand in for the same name in the other.
 */
using UnityEngine;

public class AeGirlsPowerUpEffect {
	public const int BG = 0;
	/// <summary>
	/// The CIRCLE02 entries come in runs of four per two-digit number, in the order BR, TR, BL, TL,
	/// so run n starts at 4n - 3; run 05 starts at 17 and run 10 at 37.
	/// </summary>
	public const int CIRCLE02_01BR = 1;
	public const int CIRCLE02_01TR = 2;
	public const int CIRCLE02_01BL = 3;
	public const int CIRCLE02_01TL = 4;
	public const int CIRCLE02_02BR = 5;
	public const int CIRCLE02_02TR = 6;
	public const int CIRCLE02_02BL = 7;
	public const int CIRCLE02_02TL = 8;
	public const int CIRCLE02_03BR = 9;
	public const int CIRCLE02_03TR = 10;
	public const int CIRCLE02_03BL = 11;
	public const int CIRCLE02_03TL = 12;
	public const int CIRCLE02_04BR = 13;
	public const int CIRCLE02_04TR = 14;
	public const int CIRCLE02_04BL = 15;
	public const int CIRCLE02_04TL = 16;
	public const int CIRCLE02_05BR = 17;
	public const int CIRCLE02_05TR = 18;
	public const int CIRCLE02_05BL = 19;
	public const int CIRCLE02_05TL = 20;
	public const int CIRCLE02_06BR = 21;
	public const int CIRCLE02_06TR = 22;
	public const int CIRCLE02_06BL = 23;
	public const int CIRCLE02_06TL = 24;
	public const int CIRCLE02_07BR = 25;
	public const int CIRCLE02_07TR = 26;
	public const int CIRCLE02_07BL = 27;
	public const int CIRCLE02_07TL = 28;
	public const int CIRCLE02_08BR = 29;
	public const int CIRCLE02_08TR = 30;
	public const int CIRCLE02_08BL = 31;
	public const int CIRCLE02_08TL = 32;
	public const int CIRCLE02_09BR = 33;
	public const int CIRCLE02_09TR = 34;
	public const int CIRCLE02_09BL = 35;
	public const int CIRCLE02_09TL = 36;
	public const int CIRCLE02_10BR = 37;
	public const int CIRCLE02_10TR = 38;
	public const int CIRCLE02_10BL = 39;
	public const int CIRCLE02_10TL = 40;
	/// <summary>
	/// CIRCLE01_1 keeps the same four-corner order at 41 to 44.
	/// </summary>
	public const int CIRCLE01_1BR = 41;
	public const int CIRCLE01_1TR = 42;
	public const int CIRCLE01_1BL = 43;
	public const int CIRCLE01_1TL = 44;
	public const int CIRCLE01_2BR = 45;
	public const int CIRCLE01_2TR = 46;
	public const int CIRCLE01_2BL = 47;
	public const int CIRCLE01_2TL = 48;
	/// <summary>
	/// CIRCLE01_2 has eight entries rather than four: the four corner suffixes followed by R, B, L
	/// and T.
	/// </summary>
	public const int CIRCLE01_2R = 49;
	public const int CIRCLE01_2B = 50;
	public const int CIRCLE01_2L = 51;
	public const int CIRCLE01_2T = 52;
	public const int PARTICLELINE01 = 53;
	public const int PARTICLELINE02 = 54;
	public const int PARTICLELINE03 = 55;
	public const int PARTICLELINE04 = 56;
	public const int PARTICLELINE05 = 57;
	public const int PARTICLELINE06 = 58;
	public const int PARTICLELINE07 = 59;
	public const int PARTICLELINE08 = 60;
	public const int PARTICLELINE09 = 61;
	public const int PARTICLELINE10 = 62;
	public const int PARTICLELINE11 = 63;
	public const int PARTICLELINE12 = 64;
	public const int PARTICLELINE13 = 65;
	public const int PARTICLELINE14 = 66;
	public const int PARTICLELINE15 = 67;
	public const int PARTICLELINE16 = 68;
	/// <summary>
	/// Both PARTICLE01 runs count down, so PARTICLE01R1 is 75 and PARTICLE01L1 is 82.
	/// </summary>
	public const int PARTICLE01R7 = 69;
	public const int PARTICLE01R6 = 70;
	public const int PARTICLE01R5 = 71;
	public const int PARTICLE01R4 = 72;
	public const int PARTICLE01R3 = 73;
	public const int PARTICLE01R2 = 74;
	public const int PARTICLE01R1 = 75;
	public const int PARTICLE01L7 = 76;
	public const int PARTICLE01L6 = 77;
	public const int PARTICLE01L5 = 78;
	public const int PARTICLE01L4 = 79;
	public const int PARTICLE01L3 = 80;
	public const int PARTICLE01L2 = 81;
	public const int PARTICLE01L1 = 82;
	/// <summary>
	/// FLASHWHITE sits between the particle runs and the CIRCLE03 corners, which reuse the BR, TR,
	/// BL, TL order.
	/// </summary>
	public const int FLASHWHITE = 83;
	public const int CIRCLE03BR = 84;
	public const int CIRCLE03TR = 85;
	public const int CIRCLE03BL = 86;
	public const int CIRCLE03TL = 87;
}
