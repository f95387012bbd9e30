/// <summary>
/// Defines forty-two consecutive int indices 0 to 41, from BLACKBACK through BTSTAEF1_B, with no
/// separate state group. The eleven-name runs BTSTAFONT, BTSTAEF3 and BTSTAEF1 start at 9, 20 and
/// 31 and line up position by position. An EF3 value is therefore its font partner plus 11, and an
/// EF1 value is the font partner plus 22. The ninth member is named T in the font run and T1 in the
/// others.
/// </summary>
public class AeStart
{
	public const int BLACKBACK = 0;

	public const int BTLSTBASE1 = 1;

	public const int BTLSTBASE2_2 = 2;

	public const int BTLSTBASE2_1 = 3;

	public const int GIRLSPOS = 4;

	public const int FIELDOBJECTFONT = 5;

	/// <summary>
	/// BTSTAEF2_R and BTSTAEF2_L form the only two-member run, at 6 and 7, just before WHITEFLASH
	/// at 8.
	/// </summary>
	public const int BTSTAEF2_R = 6;

	public const int BTSTAEF2_L = 7;

	public const int WHITEFLASH = 8;

	/// <summary>
	/// Example: BTSTAFONT_S is 13, so its partners are BTSTAEF3_S at 13 + 11 = 24 and BTSTAEF1_S at
	/// 13 + 22 = 35.
	/// </summary>
	public const int BTSTAFONT_T4 = 9;

	public const int BTSTAFONT_R = 10;

	public const int BTSTAFONT_A2 = 11;

	public const int BTSTAFONT_T3 = 12;

	public const int BTSTAFONT_S = 13;

	public const int BTSTAFONT_E = 14;

	public const int BTSTAFONT_L = 15;

	public const int BTSTAFONT_T2 = 16;

	public const int BTSTAFONT_T = 17;

	public const int BTSTAFONT_A1 = 18;

	public const int BTSTAFONT_B = 19;

	public const int BTSTAEF3_T4 = 20;

	public const int BTSTAEF3_R = 21;

	public const int BTSTAEF3_A2 = 22;

	public const int BTSTAEF3_T3 = 23;

	public const int BTSTAEF3_S = 24;

	public const int BTSTAEF3_E = 25;

	public const int BTSTAEF3_L = 26;

	public const int BTSTAEF3_T2 = 27;

	public const int BTSTAEF3_T1 = 28;

	public const int BTSTAEF3_A1 = 29;

	public const int BTSTAEF3_B = 30;

	public const int BTSTAEF1_T4 = 31;

	public const int BTSTAEF1_R = 32;

	public const int BTSTAEF1_A2 = 33;

	public const int BTSTAEF1_T3 = 34;

	public const int BTSTAEF1_S = 35;

	public const int BTSTAEF1_E = 36;

	public const int BTSTAEF1_L = 37;

	public const int BTSTAEF1_T2 = 38;

	public const int BTSTAEF1_T1 = 39;

	public const int BTSTAEF1_A1 = 40;

	public const int BTSTAEF1_B = 41;
}
