/*
 * Names ten integer constants, 0 through 9, matching AeGirlsPowerUpBG name for name except that
 * BG02 stands where BG01 is.
 */
using UnityEngine;

public class AeGirlsRankUpBG {
	public const int BG02 = 0;
	public const int GIRLSPOS = 1;
	public const int MESSAGEWINDOWBASER = 2;
	public const int MESSAGEWINDOWBASE = 3;
	public const int MESSAGEWINDOWBASEL = 4;
	public const int NAMEPLATER = 5;
	public const int NAMEPLATE = 6;
	public const int NAMEPLATEL = 7;
	public const int TEXT = 8;
	public const int NAME = 9;
}
