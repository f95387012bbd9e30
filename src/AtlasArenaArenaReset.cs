/*
 * Gives the integers 0 through 43 names as public compile-time constants, with no methods or
 * state. Values follow the ordinal sort order of the names rather than any digit inside a name, so
 * RANKTOP_10 falls between RANKTOP_1 and RANKTOP_2.
 */
using System;

public class AtlasArenaArenaReset
{
	public const Int32 BLACK = 0;
	public const Int32 CIRCLE1 = 1;
	public const Int32 CIRCLE2 = 2;
	public const Int32 CIRCLE3 = 3;
	public const Int32 CIRCLE4 = 4;
	public const Int32 CIRCLEEF1 = 5;
	public const Int32 CIRCLEEF2 = 6;
	public const Int32 CIRCLEEF3 = 7;
	public const Int32 EF1 = 8;
	public const Int32 EF2 = 9;
	public const Int32 RANKFONT = 10;
	/// <summary>
	/// RANKTOP_n equals 11 + n only for n from 2 to 9, because RANKTOP_10 sorts right after
	/// RANKTOP_1 and takes 12. For example, n = 4 gives 15, but n = 10 gives 12, not 21.
	/// </summary>
	public const Int32 RANKTOP_1 = 11;
	public const Int32 RANKTOP_10 = 12;
	public const Int32 RANKTOP_2 = 13;
	public const Int32 RANKTOP_3 = 14;
	public const Int32 RANKTOP_4 = 15;
	public const Int32 RANKTOP_5 = 16;
	public const Int32 RANKTOP_6 = 17;
	public const Int32 RANKTOP_7 = 18;
	public const Int32 RANKTOP_8 = 19;
	public const Int32 RANKTOP_9 = 20;
	/// <summary>
	/// RATINGPOINT0 to RATINGPOINT9 are consecutive (21 to 30), so RATINGPOINT0 + d gives the
	/// constant for digit d, e.g. 21 + 7 = 28 = RATINGPOINT7.
	/// </summary>
	public const Int32 RATINGPOINT0 = 21;
	public const Int32 RATINGPOINT1 = 22;
	public const Int32 RATINGPOINT2 = 23;
	public const Int32 RATINGPOINT3 = 24;
	public const Int32 RATINGPOINT4 = 25;
	public const Int32 RATINGPOINT5 = 26;
	public const Int32 RATINGPOINT6 = 27;
	public const Int32 RATINGPOINT7 = 28;
	public const Int32 RATINGPOINT8 = 29;
	public const Int32 RATINGPOINT9 = 30;
	public const Int32 RATINGPOINTBASE1 = 31;
	public const Int32 RATINGPOINTBASE2 = 32;
	public const Int32 RATINGPOINTDOT = 33;
	public const Int32 RATINGPOINTFONT = 34;
	public const Int32 RATINGPOINTFRAME1 = 35;
	public const Int32 RATINGPOINTFRAME2 = 36;
	public const Int32 STAREF1 = 37;
	public const Int32 STAREF2 = 38;
	public const Int32 STAREF3 = 39;
	public const Int32 STARICON = 40;
	public const Int32 TITLEFONT = 41;
	public const Int32 TITLELINE = 42;
	public const Int32 WHITE = 43;
}
