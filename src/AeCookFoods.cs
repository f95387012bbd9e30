/*
 * Six integer constants, 0 through 5, each tagged by the name in its trailing comment; the class
 * has no state or methods.
 */
using UnityEngine;

public class AeCookFoods
{
	public const int ICONFRAME = 0; // IconFrame
	public const int QUESTION = 1; // Question
	public const int FOODSICONPOS = 2; // FoodsIconPos
	public const int ICONCOUNTFRAME = 3; // IconCountFrame
	public const int ICONFRAMEBLACK = 4; // IconFrameBlack
	public const int COOKICONNUM = 5; // CookIconNum
}
