/*
 * Declares fifty-two int constants, 0 to 51, without gaps; the last twenty-five form five HEX
 * groups of five values each.
 */
using UnityEngine;

public class AeReturnEarthWin {
	public const int BLACK = 0;
	public const int WIN4 = 1;
	public const int WIN2_22 = 2;
	public const int WIN3_1 = 3;
	public const int WIN2_2 = 4;
	public const int WIN2_1 = 5;
	public const int WIN1_4 = 6;
	public const int WIN1_3 = 7;
	public const int WIN1_2 = 8;
	public const int WIN1_1 = 9;
	public const int WARNING = 10;
	public const int BTN_R2_2 = 11;
	public const int BTN_R2_1 = 12;
	public const int BTN_R1_4 = 13;
	public const int BTN_R1_3 = 14;
	public const int BTN_R1_2 = 15;
	public const int BTN_R1_1 = 16;
	public const int TEXTYES = 17;
	public const int BUTTONYES = 18;
	public const int STARBADGEICON = 19;
	public const int COUNTTEXT = 20;
	public const int ITEMTEXT = 21;
	public const int INFOTEXT = 22;
	public const int TITLE2 = 23;
	public const int TITLE1 = 24;
	public const int LINE2 = 25;
	public const int LINE1 = 26;
	/// <summary>
	/// HEXn starts at 27 + 5 × (n − 1), so HEX3_FRAME is 27 + 10 = 37, and FRAME, GIRLS and GRAY
	/// take the first three places of every group.
	/// </summary>
	public const int HEX1_FRAME = 27;
	public const int HEX1_GIRLS = 28;
	public const int HEX1_GRAY = 29;
	public const int HEX1_LV = 30;
	public const int HEX1_CHECK = 31;
	/// <summary>
	/// From HEX2 on, CHECK comes before LV, while HEX1 puts LV first: HEX1_CHECK is 31, the fifth
	/// place of its group, but HEX2_CHECK is 35, the fourth.
	/// </summary>
	public const int HEX2_FRAME = 32;
	public const int HEX2_GIRLS = 33;
	public const int HEX2_GRAY = 34;
	public const int HEX2_CHECK = 35;
	public const int HEX2_LV = 36;
	public const int HEX3_FRAME  = 37;
	public const int HEX3_GIRLS = 38;
	public const int HEX3_GRAY = 39;
	public const int HEX3_CHECK = 40;
	public const int HEX3_LV = 41;
	public const int HEX4_FRAME = 42;
	public const int HEX4_GIRLS = 43;
	public const int HEX4_GRAY = 44;
	public const int HEX4_CHECK = 45;
	public const int HEX4_LV = 46;
	public const int HEX5_FRAME = 47;
	public const int HEX5_GIRLS = 48;
	public const int HEX5_GRAY = 49;
	public const int HEX5_CHECK = 50;
	public const int HEX5_LV = 51;
}
