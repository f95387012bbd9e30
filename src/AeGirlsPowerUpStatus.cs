/*
 * Gives fixed integer values to 101 named parts, numbered 0 to 100 with no gaps. After a six-entry
 * FIND group and the RESULTBACK run, ten stats each get a block of eight in one inner order:
 * FRAME, PLUSBAR, GROWBAR, RANK, BALLOON, PLUS, MAX, then the bare name. A block's FRAME value is
 * 17 + 8k for the stat's zero-based position k, and each part adds a fixed offset; SEARCH is
 * position 6, so SEARCHFRAME is 65 and SEARCHPLUS is 70.
 */
using UnityEngine;

public class AeGirlsPowerUpStatus {
	/// <summary>
	/// The FIND group has no GROWBAR, RANK or MAX and orders its parts differently, so the
	/// stat-block offsets do not apply to it; FIND itself is at 3, not at offset 7.
	/// </summary>
	public const int FINDTFRAME = 0;
	public const int FINDPLUSBAR = 1;
	public const int FINDMARK = 2;
	public const int FIND = 3;
	public const int FINDBALLOON = 4;
	public const int FINDPLUS = 5;
	/// <summary>
	/// RESULTBACK counts down, so RESULTBACKnn is 16 - nn: RESULTBACK10 is 6 and RESULTBACK01 is
	/// 15, directly before RESULTBACKFONT.
	/// </summary>
	public const int RESULTBACK10 = 6;
	public const int RESULTBACK09 = 7;
	public const int RESULTBACK08 = 8;
	public const int RESULTBACK07 = 9;
	public const int RESULTBACK06 = 10;
	public const int RESULTBACK05 = 11;
	public const int RESULTBACK04 = 12;
	public const int RESULTBACK03 = 13;
	public const int RESULTBACK02 = 14;
	public const int RESULTBACK01 = 15;
	public const int RESULTBACKFONT = 16;
	/// <summary>
	/// Inserting a part into any block shifts every later block and breaks the 17 + 8k rule.
	/// </summary>
	public const int LUCKYFRAME = 17;
	public const int LUCKYPLUSBAR = 18;
	public const int LUCKYGROWBAR = 19;
	public const int LUCKYRANK = 20;
	public const int LUCKYBALLOON = 21;
	public const int LUCKYPLUS = 22;
	public const int LUCKYMAX = 23;
	public const int LUCKY = 24;
	public const int ELECTFRAME = 25;
	public const int ELECTPLUSBAR = 26;
	public const int ELECTGROWBAR = 27;
	public const int ELECTRANK = 28;
	public const int ELECTBALLOON = 29;
	public const int ELECTPLUS = 30;
	public const int ELECTMAX = 31;
	public const int ELECT = 32;
	public const int GRAVITYFRAME = 33;
	public const int GRAVITYPLUSBAR = 34;
	public const int GRAVITYGROWBAR = 35;
	public const int GRAVITYRANK = 36;
	public const int GRAVITYBALLOON = 37;
	public const int GRAVITYPLUS = 38;
	public const int GRAVITYMAX = 39;
	public const int GRAVITY = 40;
	public const int ENERGYFRAME = 41;
	public const int ENERGYPLUSBAR = 42;
	public const int ENERGYGROWBAR = 43;
	public const int ENERGYRANK = 44;
	public const int ENERGYBALLOON = 45;
	public const int ENERGYPLUS = 46;
	public const int ENERGYMAX = 47;
	public const int ENERGY = 48;
	public const int PHYSICALFRAME = 49;
	public const int PHYSICALPLUSBAR = 50;
	public const int PHYSICALGROWBAR = 51;
	public const int PHYSICALRANK = 52;
	public const int PHYSICALBALLOON = 53;
	public const int PHYSICALPLUS = 54;
	public const int PHYSICALMAX = 55;
	public const int PHYSICAL = 56;
	public const int DEXTERITYFRAME = 57;
	public const int DEXTERITYPLUSBAR = 58;
	public const int DEXTERITYGROWBAR = 59;
	public const int DEXTERITYRANK = 60;
	public const int DEXTERITYBALLOON = 61;
	public const int DEXTERITYPLUS = 62;
	public const int DEXTERITYMAX = 63;
	public const int DEXTERITY = 64;
	public const int SEARCHFRAME = 65;
	public const int SEARCHPLUSBAR = 66;
	public const int SEARCHGROWBAR = 67;
	public const int SEARCHRANK = 68;
	public const int SEARCHBALLOON = 69;
	public const int SEARCHPLUS = 70;
	public const int SEARCHMAX = 71;
	public const int SEARCH = 72;
	public const int DEFENSEFRAME = 73;
	public const int DEFENSEPLUSBAR = 74;
	public const int DEFENSEGROWBAR = 75;
	public const int DEFENSERANK = 76;
	public const int DEFENSEBALLOON = 77;
	public const int DEFENSEPLUS = 78;
	public const int DEFENSEMAX = 79;
	public const int DEFENSE = 80;
	public const int SHOOTFRAME = 81;
	public const int SHOOTPLUSBAR = 82;
	public const int SHOOTGROWBAR = 83;
	public const int SHOOTRANK = 84;
	public const int SHOOTBALLOON = 85;
	public const int SHOOTPLUS = 86;
	public const int SHOOTMAX = 87;
	public const int SHOOT = 88;
	public const int MELEEFRAME = 89;
	public const int MELEEPLUSBAR = 90;
	public const int MELEEGROWBAR = 91;
	public const int MELEERANK = 92;
	public const int MELEEBALLOON = 93;
	public const int MELEEPLUS = 94;
	public const int MELEEMAX = 95;
	public const int MELEE = 96;
	/// <summary>
	/// The trailing entries follow MELEE at 96 and end with NEXTBTN at 100.
	/// </summary>
	public const int STATUSFONT = 97;
	public const int STATUSSLASH2 = 98;
	public const int STATUSSLASH1 = 99;
	public const int NEXTBTN = 100;
}
