/*
 * Names ten integer constants, 0 through 9; AeGirlsRankUpBG has the same names and values except
 * BG02 in place of BG01.
 */
using UnityEngine;

public class AeGirlsPowerUpBG {
	public const int BG01 = 0;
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
