/*
 * Names fifty-two distinct int constants from 0 through 51. Four parallel groups, one base, one
 * font and one button each, share a position order, so a group's position gives all its values.
 */
using UnityEngine;

public class AeDictionaryTop
{
	public const int BASEWINB = 0;
	public const int BASEWINBL = 1;
	public const int BASEWINL = 2;
	public const int BASEWINTL = 3;
	public const int BASEWINC = 4;
	public const int BASEWINBR = 5;
	public const int BASEWINR = 6;
	public const int BASEWINTR = 7;
	public const int BASEWINT = 8;
	public const int BASECOLOR = 9;
	/// <summary>
	/// The four shadow rows take three values each in the order L, C, R. SHADOWBASEnL equals 22 -
	/// 3n, so row 4 starts at 10 and row 1 starts at 19.
	/// </summary>
	public const int SHADOWBASE4L = 10;
	public const int SHADOWBASE4C = 11;
	public const int SHADOWBASE4R = 12;
	public const int SHADOWBASE3L = 13;
	public const int SHADOWBASE3C = 14;
	public const int SHADOWBASE3R = 15;
	public const int SHADOWBASE2L = 16;
	public const int SHADOWBASE2C = 17;
	public const int SHADOWBASE2R = 18;
	public const int SHADOWBASE1L = 19;
	public const int SHADOWBASE1C = 20;
	public const int SHADOWBASE1R = 21;
	public const int LINE1 = 22;
	public const int LINE2 = 23;
	public const int LINE3 = 24;
	public const int LINE4 = 25;
	public const int LINE5 = 26;
	public const int LINE6 = 27;
	/// <summary>
	/// The bases take three values each. For the group at position k from 0 to 3, the base L value
	/// is 28 + 3k, the font is 44 + k and the button is 48 + k. For example, ARMS at k = 1 gives
	/// 31, 45 and 49.
	/// </summary>
	public const int WORD_BASEL = 28;
	public const int WORD_BASEC = 29;
	public const int WORD_BASER = 30;
	public const int ARMS_BASEL = 31;
	public const int ARMS_BASEC = 32;
	public const int ARMS_BASER = 33;
	public const int GG_BASEL = 34;
	public const int GG_BASEC = 35;
	public const int GG_BASER = 36;
	public const int GIRLS_BASEL = 37;
	public const int GIRLS_BASEC = 38;
	public const int GIRLS_BASER = 39;
	/// <summary>
	/// DECOFONTn equals 44 - n, so DECOFONT4 is 40 and DECOFONT1 is 43.
	/// </summary>
	public const int DECOFONT4 = 40;
	public const int DECOFONT3 = 41;
	public const int DECOFONT2 = 42;
	public const int DECOFONT1 = 43;
	public const int WORD_FONT = 44;
	public const int ARMS_FONT = 45;
	public const int GG_FONT = 46;
	public const int GIRLS_FONT = 47;
	public const int COOKBTN = 48;
	public const int ARMSBTN = 49;
	public const int GGBTN = 50;
	public const int SGBTN = 51;
}
