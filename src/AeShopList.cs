/*
 * Names sixteen integer constants, 0 through 15, in one unbroken run with no repeats; the class
 * holds only compile-time constants, so it has no state and needs no call order.
 */
using UnityEngine;

public class AeShopList
{
	public const int WINDOWBASE = 0;
	public const int GRADATION = 1;
	public const int DECOPARTS3 = 2;
	public const int DECOPARTS2 = 3;
	public const int DECOPARTS1 = 4;
	public const int OUTLINEB = 5;
	public const int OUTLINELB = 6;
	public const int OUTLINERB = 7;
	public const int OUTLINEL = 8;
	public const int OUTLINER = 9;
	public const int OUTLINERT = 10;
	public const int OUTLINELT = 11;
	public const int OUTLINET = 12;
	public const int SCROLLBAR = 13;
	public const int ICONLIST = 14;
	public const int TAB = 15;
}
