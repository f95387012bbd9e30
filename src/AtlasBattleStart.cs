/*
 * Gives the integers 0 through 27 names as public compile-time constants, in the ordinal sort
 * order of the names.
 */
using System;

public class AtlasBattleStart
{
	public const Int32 BLACKBACK = 0;
	public const Int32 BTLEDBASE2 = 1;
	public const Int32 BTLSTBASE1 = 2;
	public const Int32 BTLSTBASE2 = 3;
	public const Int32 BTSTAEF1 = 4;
	public const Int32 BTSTAEF2 = 5;
	/// <summary>
	/// Only some letters have a constant, and those get consecutive values, so a letter's place in
	/// the alphabet is not an offset: BTSTAFONT_A + 4 is 10, which is BTSTAFONT_L, while
	/// BTSTAFONT_E is 8.
	/// </summary>
	public const Int32 BTSTAFONT_A = 6;
	public const Int32 BTSTAFONT_B = 7;
	public const Int32 BTSTAFONT_E = 8;
	public const Int32 BTSTAFONT_L = 9;
	public const Int32 BTSTAFONT_R = 10;
	public const Int32 BTSTAFONT_S = 11;
	public const Int32 BTSTAFONT_T = 12;
	public const Int32 FINFONT_A = 13;
	public const Int32 FINFONT_B = 14;
	public const Int32 FINFONT_E = 15;
	public const Int32 FINFONT_F = 16;
	public const Int32 FINFONT_H = 17;
	public const Int32 FINFONT_I = 18;
	public const Int32 FINFONT_L = 19;
	public const Int32 FINFONT_N = 20;
	public const Int32 FINFONT_S = 21;
	public const Int32 FINFONT_T = 22;
	public const Int32 TOFONT_M = 23;
	public const Int32 TOFONT_P = 24;
	public const Int32 TOFONT_T = 25;
	public const Int32 TOFONT_U = 26;
	public const Int32 WHITEBACK = 27;
}
