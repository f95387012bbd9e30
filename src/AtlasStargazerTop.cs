/*
 * Declares nineteen integer constants valued 0 through 18, dense and in ordinal name order, with
 * no methods or state.
 */
using UnityEngine;

public class AtlasStargazerTop {
	public const int CHANGEBTN1	= 0;
	public const int CHANGEBTN2	= 1;
	public const int HELPBTN	= 2;
	public const int STARGAZERBTN1	= 3;
	public const int STARGAZERBTN2	= 4;
	public const int STARGAZERBTN3	= 5;
	public const int STARGAZERBTN4	= 6;
	public const int STARGAZERBTNFONT1	= 7;
	public const int STARGAZERBTNFONT2	= 8;
	public const int STARGAZERBTNFONT3	= 9;
	/// <summary>
	/// STARGAZERWIN1_1 to 1_3 hold 10 to 12, and STARGAZERWIN2_1 to 2_6 hold 13 to 18, so each name
	/// in the second group is 12 plus its second number.
	/// </summary>
	public const int STARGAZERWIN1_1	= 10;
	public const int STARGAZERWIN1_2	= 11;
	public const int STARGAZERWIN1_3	= 12;
	public const int STARGAZERWIN2_1	= 13;
	public const int STARGAZERWIN2_2	= 14;
	public const int STARGAZERWIN2_3	= 15;
	public const int STARGAZERWIN2_4	= 16;
	public const int STARGAZERWIN2_5	= 17;
	public const int STARGAZERWIN2_6	= 18;
}
