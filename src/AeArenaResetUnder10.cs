/*
 * Declares int constants in two runs that each begin at 0: OUT, LOOP and IN use 0 to 2, and BLACK
 * through TITLEFONT use 0 to 55 without gaps. Compared with AeArenaResetTop10, the second run adds
 * STAREF3 and RANKFONT and has no EF1 or EF2 corner entries, no RANK2 and no STAREFB entries. This
 * shifts most shared names to different values.
 */
using UnityEngine;

public class AeArenaResetUnder10
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int OUT = 0;
	public const int LOOP = 1;
	public const int IN = 2;
	public const int BLACK = 0;
	public const int STARICON = 1;
	public const int CIRCLE4LB = 2;
	public const int CIRCLE4RB = 3;
	public const int CIRCLE4LT = 4;
	public const int CIRCLE4RT = 5;
	public const int CIRCLE1 = 6;
	public const int CIRCLE2 = 7;
	public const int CIRCLE3 = 8;
	public const int CIRCLE4 = 9;
	public const int CIRCLE3R = 10;
	public const int CIRCLE3L = 11;
	public const int STAREF3 = 12;
	public const int CIRCLEEF3 = 13;
	public const int CIRCLEEF2RB = 14;
	public const int CIRCLEEF2LB = 15;
	public const int CIRCLEEF2RT = 16;
	public const int CIRCLEEF2LT = 17;
	public const int CIRCLEEF1RB = 18;
	public const int CIRCLEEF1LB = 19;
	public const int CIRCLEEF1RT = 20;
	public const int CIRCLEEF1LT = 21;
	public const int HINTTEXT = 22;
	public const int RATINGPOINTBASE3 = 23;
	public const int RATINGPOINTBASE2 = 24;
	public const int RATINGPOINTBASE1 = 25;
	public const int RATINGPOINTFONT = 26;
	/// <summary>
	/// The digit run covers 27 to 35 with RATINGDOT at 33, so NUM100 is 32 and NUM10 is 34.
	/// </summary>
	public const int RATINGPOINT_NUM10000000 = 27;
	public const int RATINGPOINT_NUM1000000 = 28;
	public const int RATINGPOINT_NUM100000 = 29;
	public const int RATINGPOINT_NUM10000 = 30;
	public const int RATINGPOINT_NUM1000 = 31;
	public const int RATINGPOINT_NUM100 = 32;
	public const int RATINGDOT = 33;
	public const int RATINGPOINT_NUM10 = 34;
	public const int RATINGPOINT_NUM1 = 35;
	public const int RATINGPOINTFRAMEB2 = 36;
	public const int RATINGPOINTFRAMEB1 = 37;
	public const int RATINGPOINTFRAMET2 = 38;
	public const int RATINGPOINTFRAMET1 = 39;
	/// <summary>
	/// These four frame values come in T4, T3, B4, B3 order at 40 to 43, the opposite of the B3,
	/// B4, T3, T4 order in AeArenaResetTop10.
	/// </summary>
	public const int RATINGPOINTFRAMET4 = 40;
	public const int RATINGPOINTFRAMET3 = 41;
	public const int RATINGPOINTFRAMEB4 = 42;
	public const int RATINGPOINTFRAMEB3 = 43;
	public const int RANKFONT = 44;
	public const int RANK = 45;
	public const int STAREFA6 = 46;
	public const int STAREFA5 = 47;
	public const int STAREFA4 = 48;
	public const int STAREFA3 = 49;
	public const int STAREFA2 = 50;
	public const int STAREFA1 = 51;
	public const int TITLEBLACK = 52;
	public const int TITLELINEB = 53;
	public const int TITLELINET = 54;
	public const int TITLEFONT = 55;
}
