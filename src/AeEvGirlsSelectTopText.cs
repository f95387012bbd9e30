/*
 * Five integer constants, 0 through 4, each tagged by the name in its trailing comment; the class
 * has no state or methods.
 */
using UnityEngine;

public class AeEvGirlsSelectTopText
{
	public const int GIRLSSELECTFRAME03B = 0; // GirlsSelectFrame03B
	public const int GIRLSSELECTFRAME03T = 1; // GirlsSelectFrame03T
	public const int SWIPEFONT = 2; // SwipeFont
	public const int GIRLSSELECTTEXT = 3; // GirlsSelectText
	public const int SWIPEAREA = 4; // SwipeArea
}
