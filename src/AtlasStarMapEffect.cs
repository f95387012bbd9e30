/*
 * Declares seven integer constants, 0 through 6, dense and in ordinal name order.
 */
using UnityEngine;

public class AtlasStarMapEffect {
	public const int BLACK	= 0;
	public const int BLURLIGHT	= 1;
	public const int COLORCIRCLE	= 2;
	public const int FLASH01	= 3;
	public const int FLASH02	= 4;
	public const int FLOW	= 5;
	public const int LINE	= 6;
}
