using UnityEngine;

/// <summary>
/// Layer indices 0 to 68. Each of the ten stats takes a block of six in the order Frame, PlusBar,
/// GrowBar, RANK, MAX, name, starting at 6 with LUCKY and ending at MELEE, so the block start is 6
/// + 6k.
/// </summary>
public class AeEvGirlsSelectStatus
{
	/// <summary>
	/// The StatusWin layers count down from 5 to 1 as the index goes up.
	/// </summary>
	public const int STATUSWIN5 = 0; // StatusWin5
	public const int STATUSWIN4 = 1; // StatusWin4
	public const int STATUSWIN3 = 2; // StatusWin3
	public const int STATUSWIN2 = 3; // StatusWin2
	public const int STATUSWIN1 = 4; // StatusWin1
	public const int STATUSFONT2 = 5; // StatusFont2
	public const int LUCKYFRAME = 6; // LuckyFrame
	public const int LUCKYPLUSBAR = 7; // LuckyPlusBar
	public const int LUCKYGROWBAR = 8; // LuckyGrowBar
	public const int LUCKY_RANK = 9; // LUCKY_RANK
	public const int LUCKY_MAX = 10; // LUCKY_MAX
	public const int LUCKY = 11; // LUCKY
	public const int ELECTFRAME = 12; // ElectFrame
	public const int ELECTPLUSBAR = 13; // ElectPlusBar
	public const int ELECTGROWBAR = 14; // ElectGrowBar
	public const int ELECT_RANK = 15; // ELECT_RANK
	public const int ELECT_MAX = 16; // ELECT_MAX
	public const int ELECT = 17; // ELECT
	public const int GRAVITYFRAME = 18; // GravityFrame
	public const int GRAVITYPLUSBAR = 19; // GravityPlusBar
	public const int GRAVITYGROWBAR = 20; // GravityGrowBar
	public const int GRAVITY_RANK = 21; // GRAVITY_RANK
	public const int GRAVITY_MAX = 22; // GRAVITY_MAX
	public const int GRAVITY = 23; // GRAVITY
	public const int ENERGYFRAME = 24; // EnergyFrame
	public const int ENERGYPLUSBAR = 25; // EnergyPlusBar
	public const int ENERGYGROWBAR = 26; // EnergyGrowBar
	public const int ENERGY_RANK = 27; // ENERGY_RANK
	public const int ENERGY_MAX = 28; // ENERGY_MAX
	public const int ENERGY = 29; // ENERGY
	public const int PHYSICALFRAME = 30; // PhysicalFrame
	public const int PHYSICALPLUSBAR = 31; // PhysicalPlusBar
	public const int PHYSICALGROWBAR = 32; // PhysicalGrowBar
	public const int PHYSICAL_RANK = 33; // PHYSICAL_RANK
	public const int PHYSICAL_MAX = 34; // PHYSICAL_MAX
	public const int PHYSICAL = 35; // PHYSICAL
	public const int DEXTERITYFRAME = 36; // DexterityFrame
	public const int DEXTERITYPLUSBAR = 37; // DexterityPlusBar
	public const int DEXTERITYGROWBAR = 38; // DexterityGrowBar
	public const int DEXTERITY_RANK = 39; // DEXTERITY_RANK
	public const int DEXTERITY_MAX = 40; // DEXTERITY_MAX
	public const int DEXTERITY = 41; // DEXTERITY
	public const int SEARCHFRAME = 42; // SearchFrame
	public const int SEARCHPLUSBAR = 43; // SearchPlusBar
	public const int SEARCHGROWBAR = 44; // SearchGrowBar
	public const int SEARCH_RANK = 45; // SEARCH_RANK
	public const int SEARCH_MAX = 46; // SEARCH_MAX
	public const int SEARCH = 47; // SEARCH
	public const int DEFENSEFRAME = 48; // DefenseFrame
	public const int DEFENSEPLUSBAR = 49; // DefensePlusBar
	public const int DEFENSEGROWBAR = 50; // DefenseGrowBar
	public const int DEFENSE_RANK = 51; // DEFENSE_RANK
	public const int DEFENSE_MAX = 52; // DEFENSE_MAX
	public const int DEFENSE = 53; // DEFENSE
	public const int SHOOTFRAME = 54; // ShootFrame
	public const int SHOOTPLUSBAR = 55; // ShootPlusBar
	public const int SHOOTGROWBAR = 56; // ShootGrowBar
	public const int SHOOT_RANK = 57; // SHOOT_RANK
	public const int SHOOT_MAX = 58; // SHOOT_MAX
	public const int SHOOT = 59; // SHOOT
	public const int MELEEFRAME = 60; // MeleeFrame
	public const int MELEEPLUSBAR = 61; // MeleePlusBar
	public const int MELEEGROWBAR = 62; // MeleeGrowBar
	public const int MELEE_RANK = 63; // MELEE_RANK
	public const int MELEE_MAX = 64; // MELEE_MAX
	public const int MELEE = 65; // MELEE
	/// <summary>
	/// The trailing font and slash layers come after the last stat block at 66.
	/// </summary>
	public const int STATUSFONT = 66; // StatusFont
	public const int STATUSSLASH2 = 67; // StatusSlash2
	public const int STATUSSLASH1 = 68; // StatusSlash1
}
