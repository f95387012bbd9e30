/*
 * Declares only int constants, in two numbering runs that both restart at 0. OUT, LOOP and IN take
 * 0 to 2, and BLACK through TITLEFONT take 0 to 68 without gaps. Because the runs overlap, OUT and
 * BLACK are both 0, so a value only has meaning once you know which run it belongs to.
 */
using UnityEngine;

/// <summary>
/// The same names in AeArenaResetUnder10 carry other values, so constants from the two classes
/// cannot be swapped. For example, HINTTEXT is 29 here but 22 there.
/// </summary>
public class AeArenaResetTop10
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
	public const int CIRCLEEF3 = 12;
	public const int EF2LB = 13;
	public const int EF2RB = 14;
	public const int EF2LT = 15;
	public const int EF2RT = 16;
	public const int EF1LB = 17;
	public const int EF1RB = 18;
	public const int EF1LT = 19;
	public const int EF1RT = 20;
	public const int CIRCLEEF2RB = 21;
	public const int CIRCLEEF2LB = 22;
	public const int CIRCLEEF2RT = 23;
	public const int CIRCLEEF2LT = 24;
	public const int CIRCLEEF1RB = 25;
	public const int CIRCLEEF1LB = 26;
	public const int CIRCLEEF1RT = 27;
	public const int CIRCLEEF1LT = 28;
	public const int HINTTEXT = 29;
	public const int RATINGPOINTBASE3 = 30;
	public const int RATINGPOINTBASE2 = 31;
	public const int RATINGPOINTBASE1 = 32;
	public const int RATINGPOINTFONT = 33;
	/// <summary>
	/// The eight digit constants and the dot fill 34 to 42, with RATINGDOT at 40 between the
	/// hundreds and tens digits. Stepping up by one from NUM100 (39) therefore reaches the dot, not
	/// NUM10 (41).
	/// </summary>
	public const int RATINGPOINT_NUM10000000 = 34;
	public const int RATINGPOINT_NUM1000000 = 35;
	public const int RATINGPOINT_NUM100000 = 36;
	public const int RATINGPOINT_NUM10000 = 37;
	public const int RATINGPOINT_NUM1000 = 38;
	public const int RATINGPOINT_NUM100 = 39;
	public const int RATINGDOT = 40;
	public const int RATINGPOINT_NUM10 = 41;
	public const int RATINGPOINT_NUM1 = 42;
	public const int RATINGPOINTFRAMEB2 = 43;
	public const int RATINGPOINTFRAMEB1 = 44;
	public const int RATINGPOINTFRAMET2 = 45;
	public const int RATINGPOINTFRAMET1 = 46;
	/// <summary>
	/// The four frame values 47 to 50 run B3, B4, T3, T4, which is the reverse of their order in
	/// AeArenaResetUnder10.
	/// </summary>
	public const int RATINGPOINTFRAMEB3 = 47;
	public const int RATINGPOINTFRAMEB4 = 48;
	public const int RATINGPOINTFRAMET3 = 49;
	public const int RATINGPOINTFRAMET4 = 50;
	public const int RANK = 51;
	public const int RANK2 = 52;
	public const int STAREFB6 = 53;
	public const int STAREFB5 = 54;
	public const int STAREFB4 = 55;
	public const int STAREFB3 = 56;
	public const int STAREFB2 = 57;
	public const int STAREFB1 = 58;
	public const int STAREFA6 = 59;
	public const int STAREFA5 = 60;
	public const int STAREFA4 = 61;
	public const int STAREFA3 = 62;
	public const int STAREFA2 = 63;
	public const int STAREFA1 = 64;
	public const int TITLEBLACK = 65;
	public const int TITLELINEB = 66;
	public const int TITLELINET = 67;
	/// <summary>
	/// TITLEFONT is the highest value, 68, so the second run holds 69 distinct values.
	/// </summary>
	public const int TITLEFONT = 68;
}
