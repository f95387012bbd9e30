/*
 * Gives fixed integer values to 41 named parts, numbered 0 to 40 with no gaps; names shared with
 * AeGirlsPowerUpSelectAfter carry different numbers here.
 */
using UnityEngine;

public class AeGirlsPowerUpSelectBefore {
	public const int SOZAISTATUSUP = 0;
	public const int BROKENLINE2 = 1;
	public const int BROKENLINE1 = 2;
	public const int STATUSFONT2 = 3;
	public const int STATUSFONT1 = 4;
	public const int LVFONT = 5;
	public const int STATUSUPBTN3 = 6;
	public const int STATUSUPBTN2 = 7;
	public const int STATUSUPBTN1 = 8;
	public const int STATUSUPBTNFONT = 9;
	public const int AUTOSELECTBTN = 10;
	public const int MERGESELECTBTN = 11;
	/// <summary>
	/// BASESELECTBTN4 down to 1 take 12 to 15, while the plain BASESELECTBTN is a separate entry at
	/// 23.
	/// </summary>
	public const int BASESELECTBTN4 = 12;
	public const int BASESELECTBTN3 = 13;
	public const int BASESELECTBTN2 = 14;
	public const int BASESELECTBTN1 = 15;
	public const int SELECTBASE3 = 16;
	public const int SELECTBASE2 = 17;
	public const int SELECTBASE1 = 18;
	public const int SELECTFRAME3 = 19;
	public const int SELECTFRAME2 = 20;
	public const int SELECTFRAME1 = 21;
	public const int SELECTNUM = 22;
	public const int BASESELECTBTN = 23;
	/// <summary>
	/// GIRLSFRAMEn is 33 - n here; the hint block below keeps the order used in
	/// AeGirlsPowerUpSelectAfter, 23 lower.
	/// </summary>
	public const int GIRLSFRAME9 = 24;
	public const int GIRLSFRAME8 = 25;
	public const int GIRLSFRAME7 = 26;
	public const int GIRLSFRAME6 = 27;
	public const int GIRLSFRAME5 = 28;
	public const int GIRLSFRAME4 = 29;
	public const int GIRLSFRAME3 = 30;
	public const int GIRLSFRAME2 = 31;
	public const int GIRLSFRAME1 = 32;
	public const int HINTBASE3 = 33;
	public const int HINTBASE2 = 34;
	public const int HINTBASE1 = 35;
	public const int HINT03 = 36;
	public const int HINT02 = 37;
	public const int HINT01 = 38;
	public const int HINT04 = 39;
	public const int HINTFONT = 40;
}
