/*
 * Declares seven integer constants, 0 through 6, dense and in ordinal name order.
 */
using UnityEngine;

public class AtlasStarLobbyDismiss {
	public const int BLACK	= 0;
	public const int CIRCLEWHITE	= 1;
	public const int MESWIN1	= 2;
	public const int MESWIN2	= 3;
	public const int STARPARTICLE01	= 4;
	public const int STARPARTICLE02	= 5;
	public const int WHITE	= 6;
}
