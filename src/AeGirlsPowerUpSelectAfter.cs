/*
 * Gives fixed integer values to 64 named parts, numbered 0 to 63 with no gaps. Many names also
 * appear in AeGirlsPowerUpSelectBefore with other numbers, such as SELECTBASE3 at 40 here and 16
 * there, so each value must be taken from the class it belongs to.
 */
using UnityEngine;

public class AeGirlsPowerUpSelectAfter {
	public const int GIRLSFULL = 0;
	public const int SOZAISTATUSUP = 1;
	public const int STATUSUPBTN3 = 2;
	public const int STATUSUPBTN2 = 3;
	public const int STATUSUPBTN1 = 4;
	public const int STATUSUPBTNFONT = 5;
	public const int STATUSUPBTN = 6;
	public const int BASECHANGEBTN = 7;
	public const int AUTOSELECTBTNSOZAI = 8;
	public const int MERGESELECTBTNSOZAI = 9;
	public const int AUTOSELECTBTN = 10;
	public const int MERGESELECTBTN = 11;
	/// <summary>
	/// Ten stat pairs follow, each a PLUS entry then the bare name, from 12 to 31; their stat order
	/// differs from AeGirlsPowerUpStatus, so a position here cannot be mapped there by a fixed
	/// offset.
	/// </summary>
	public const int LUCKYPLUS = 12;
	public const int LUCKY = 13;
	public const int DEXTERITYPLUS = 14;
	public const int DEXTERITY = 15;
	public const int ELECTPLUS = 16;
	public const int ELECT = 17;
	public const int SEARCHPLUS = 18;
	public const int SEARCH = 19;
	public const int GRAVITYPLUS = 20;
	public const int GRAVITY = 21;
	public const int DEFENSEPLUS = 22;
	public const int DEFENSE = 23;
	public const int ENERGYPLUS = 24;
	public const int ENERGY = 25;
	public const int SHOOTPLUS = 26;
	public const int SHOOT = 27;
	public const int PHYSICALPLUS = 28;
	public const int PHYSICAL = 29;
	public const int MELEEPLUS = 30;
	public const int MELEE = 31;
	public const int STATUSFONT2 = 32;
	public const int STATUSFONT1 = 33;
	public const int FINDMARK = 34;
	public const int FINDPLUS = 35;
	public const int FINDNUM = 36;
	public const int SGNAME = 37;
	public const int LV = 38;
	public const int LVFONT = 39;
	public const int SELECTBASE3 = 40;
	public const int SELECTBASE2 = 41;
	public const int SELECTBASE1 = 42;
	public const int SELECTFRAME3 = 43;
	public const int SELECTFRAME2 = 44;
	public const int SELECTFRAME1 = 45;
	public const int SELECTNUM = 46;
	/// <summary>
	/// GIRLSFRAME counts down, so GIRLSFRAMEn is 56 - n; GIRLSFRAME1 is 55.
	/// </summary>
	public const int GIRLSFRAME9 = 47;
	public const int GIRLSFRAME8 = 48;
	public const int GIRLSFRAME7 = 49;
	public const int GIRLSFRAME6 = 50;
	public const int GIRLSFRAME5 = 51;
	public const int GIRLSFRAME4 = 52;
	public const int GIRLSFRAME3 = 53;
	public const int GIRLSFRAME2 = 54;
	public const int GIRLSFRAME1 = 55;
	public const int HINTBASE3 = 56;
	public const int HINTBASE2 = 57;
	public const int HINTBASE1 = 58;
	public const int HINT03 = 59;
	public const int HINT02 = 60;
	public const int HINT01 = 61;
	/// <summary>
	/// HINT04 comes after HINT01 rather than before HINT03.
	/// </summary>
	public const int HINT04 = 62;
	public const int HINTFONT = 63;
}
