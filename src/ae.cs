/// <summary>
/// Names integer positions as public int constants, grouped into classes that hold nothing else: no
/// fields, methods or state, so there is no call order and nothing to set up. Every class numbers
/// its own entries from 0 upward without gaps, and the same name can carry different values in
/// different classes, so a value means something only beside its class. Because the values are
/// const, C# copies them into each compiled caller, so a renumbered entry takes effect only where
/// that code is rebuilt. Many classes contain evenly spaced runs, and the comments below trace
/// their spacing.
/// </summary>
public class AeGachaResult_StatusGG
{
	/// <summary>
	/// NEXTBTN is 0 here and in AeGachaResult_StatusMaterial but 69 in AeGetStarGirlsStatus. A
	/// NEXTBTN value is therefore meaningful only together with its class, and the classes share no
	/// base type that would catch a mix-up.
	/// </summary>
	public const int NEXTBTN = 0;

	/// <summary>
	/// WIN7 through WIN1 count down in name while rising in value: WINn equals 8 minus n, so WIN7
	/// is 1 and WIN1 is 7.
	/// </summary>
	public const int WIN7 = 1;

	public const int WIN6 = 2;

	public const int WIN5 = 3;

	public const int WIN4 = 4;

	public const int WIN3 = 5;

	public const int WIN2 = 6;

	public const int WIN1 = 7;

	/// <summary>
	/// Three skill blocks of eight values each follow, block 3 first: SKILLGAUGE3 is 8, SKILLGAUGE2
	/// is 16 and SKILLGAUGE1 is 24. SKILLGAUGEn therefore equals 8 plus (3 minus n) times 8; for n
	/// equal to 2 that is 8 plus 8, or 16. Each block ends with its SKILLn entry at the gauge value
	/// plus 7. Adding a constant inside one block shifts every later block and breaks this stride.
	/// </summary>
	public const int SKILLGAUGE3 = 8;

	public const int SKILLGAUGE3_4 = 9;

	public const int SKILLGAUGE3_3 = 10;

	public const int SKILLGAUGE3_2 = 11;

	public const int SKILLGAUGE3_1 = 12;

	public const int SKILLOPEN3 = 13;

	public const int SKILLGAUGEFONT3 = 14;

	public const int SKILL3 = 15;

	public const int SKILLGAUGE2 = 16;

	public const int SKILLGAUGE2_4 = 17;

	public const int SKILLGAUGE2_3 = 18;

	public const int SKILLGAUGE2_2 = 19;

	public const int SKILLGAUGE2_1 = 20;

	public const int SKILLOPEN2 = 21;

	public const int SKILLGAUGEFONT2 = 22;

	public const int SKILL2 = 23;

	public const int SKILLGAUGE1 = 24;

	public const int SKILLGAUGE1_4 = 25;

	public const int SKILLGAUGE1_3 = 26;

	public const int SKILLGAUGE1_2 = 27;

	public const int SKILLGAUGE1_1 = 28;

	public const int SKILLOPEN1 = 29;

	public const int SKILLGAUGEFONT1 = 30;

	public const int SKILL1 = 31;

	/// <summary>
	/// SKILLFONT sits alone between the last skill block, which ends at 31, and the fuel group, so
	/// any renumbering above it moves it too.
	/// </summary>
	public const int SKILLFONT = 32;

	/// <summary>
	/// Fuel, thruster and armor each take four values in the order LINE2, LINE1, _RANK, then the
	/// bare name, starting at 33, 37 and 41. The bare name is always the start plus 3; for example,
	/// ARMOR is 41 plus 3, or 44.
	/// </summary>
	public const int FUELLINE2 = 33;

	public const int FUELLINE1 = 34;

	public const int FUEL_RANK = 35;

	public const int FUEL = 36;

	public const int THRUSTERLINE2 = 37;

	public const int THRUSTERLINE1 = 38;

	public const int THRUSTER_RANK = 39;

	public const int THRUSTER = 40;

	public const int ARMORLINE2 = 41;

	public const int ARMORLINE1 = 42;

	public const int ARMOR_RANK = 43;

	public const int ARMOR = 44;

	/// <summary>
	/// The HP group has only three values and no rank entry, so the four-wide stride of the groups
	/// above stops here and HP lands at 47, not 48.
	/// </summary>
	public const int HPLINE2 = 45;

	public const int HPLINE1 = 46;

	public const int HP = 47;

	public const int STATUSFONT = 48;

	public const int EXPFRAME = 49;

	public const int NEXTFONT = 50;

	public const int EXPBAR = 51;

	public const int LVFONT = 52;

	public const int EXP = 53;

	public const int LV = 54;

	public const int NAME = 55;

	public const int SOZAIONLYNAME = 56;

	public const int ONLYNAME = 57;

	public const int MODELNO = 58;

	/// <summary>
	/// RANK1 to RANK8 rise with their suffix, unlike the WIN run: RANKn equals 58 plus n, so RANK8
	/// is 66.
	/// </summary>
	public const int RANK1 = 59;

	public const int RANK2 = 60;

	public const int RANK3 = 61;

	public const int RANK4 = 62;

	public const int RANK5 = 63;

	public const int RANK6 = 64;

	public const int RANK7 = 65;

	public const int RANK8 = 66;

	/// <summary>
	/// ROBOTTYPE is the highest value, 67, so an array indexed by every constant in this class
	/// needs 68 entries.
	/// </summary>
	public const int ROBOTTYPE = 67;
}
/// <summary>
/// Numbers 39 entries, 0 through 38, in its own range; values here do not line up with
/// AeGachaResult_StatusGG even where the names look alike.
/// </summary>
public class AeGachaResult_StatusMaterial
{
	public const int NEXTBTN = 0;

	/// <summary>
	/// The DETAILFRAMEBASE entries count down from 3 to 1_1, with the two-part suffixes running
	/// from _4 to _1 inside each number, and they take the values 1 through 9.
	/// </summary>
	public const int DETAILFRAMEBASE3 = 1;

	public const int DETAILFRAMEBASE2_4 = 2;

	public const int DETAILFRAMEBASE2_3 = 3;

	public const int DETAILFRAMEBASE2_2 = 4;

	public const int DETAILFRAMEBASE2_1 = 5;

	public const int DETAILFRAMEBASE1_4 = 6;

	public const int DETAILFRAMEBASE1_3 = 7;

	public const int DETAILFRAMEBASE1_2 = 8;

	public const int DETAILFRAMEBASE1_1 = 9;

	/// <summary>
	/// From here the DETAILFRAME suffixes no longer follow value order: DETAILFRAME5_2 is 14 while
	/// DETAILFRAME5_1 is 19, and DETAILFRAME1_1 comes last at 25. Look up a frame by its name,
	/// never by computing it from its suffix.
	/// </summary>
	public const int DETAILFRAME9_4 = 10;

	public const int DETAILFRAME9_3 = 11;

	public const int DETAILFRAME9_2 = 12;

	public const int DETAILFRAME9_1 = 13;

	public const int DETAILFRAME5_2 = 14;

	public const int DETAILFRAME6_2 = 15;

	public const int DETAILFRAME8 = 16;

	public const int DETAILFRAME6_1 = 17;

	public const int DETAILFRAME7 = 18;

	public const int DETAILFRAME5_1 = 19;

	public const int DETAILFRAME1_2 = 20;

	public const int DETAILFRAME2_2 = 21;

	public const int DETAILFRAME4 = 22;

	public const int DETAILFRAME2_1 = 23;

	public const int DETAILFRAME3 = 24;

	public const int DETAILFRAME1_1 = 25;

	/// <summary>
	/// RANK_1 to RANK_8 take 26 to 33, so RANK_n is 25 plus n. They are distinct from RANK1 to
	/// RANK8 in AeGachaResult_StatusGG, which run from 59 to 66.
	/// </summary>
	public const int RANK_1 = 26;

	public const int RANK_2 = 27;

	public const int RANK_3 = 28;

	public const int RANK_4 = 29;

	public const int RANK_5 = 30;

	public const int RANK_6 = 31;

	public const int RANK_7 = 32;

	public const int RANK_8 = 33;

	public const int WHICONFRAME02 = 34;

	public const int DETAILTEXT = 35;

	public const int NAMETEXT = 36;

	public const int NEWMARK = 37;

	/// <summary>
	/// ITEMICON is the highest value in this class, 38.
	/// </summary>
	public const int ITEMICON = 38;
}
/// <summary>
/// Twelve values, 0 to 11, in two runs that mirror each other.
/// </summary>
public class AeGachaTop
{
	public const int STARBADGESHOPBTN = 0;

	public const int ITEMSHOPBTN = 1;

	/// <summary>
	/// MATERIAL, STARBADGE, EVENT and OBSERVATION take 2 to 5, and their TAPAREA_ counterparts
	/// below take 8 to 11 in the same order. Each TAPAREA_ value is therefore its partner plus 6;
	/// TAPAREA_EVENT is 4 plus 6, or 10. Inserting anything between the two runs breaks that
	/// offset.
	/// </summary>
	public const int MATERIAL = 2;

	public const int STARBADGE = 3;

	public const int EVENT = 4;

	public const int OBSERVATION = 5;

	/// <summary>
	/// The two OBSERVATION_PUSH values, 6 and 7, sit between the two runs, and they account for the
	/// offset of 6 together with the four entries from 2 to 5.
	/// </summary>
	public const int OBSERVATION_PUSH2 = 6;

	public const int OBSERVATION_PUSH1 = 7;

	public const int TAPAREA_MATERIAL = 8;

	public const int TAPAREA_STARBADGE = 9;

	public const int TAPAREA_EVENT = 10;

	public const int TAPAREA_OBSERVATION = 11;
}
/// <summary>
/// Eight values, 0 to 7, one per name, with no grouped runs.
/// </summary>
public class AeGetStarGirls
{
	public const int BG01 = 0;

	public const int GIRLSPOS = 1;

	public const int ADVWIN = 2;

	public const int GETFONT01 = 3;

	public const int TAPICON = 4;

	public const int ADVPOS = 5;

	public const int NAMEPOS = 6;

	public const int TYPEPOS = 7;
}
/// <summary>
/// Numbers 75 entries, 0 to 74; the names here are not a guide to the values.
/// </summary>
public class AeGetStarGirlsEffect
{
	public const int BACKBLACK = 0;

	/// <summary>
	/// The first three runs share a pattern: STARPARTICLE, two LINE entries, four CIRCLEWHITE
	/// entries, then SHINE, starting at 1, 17 and 32. The first run ends with eight PARTICLE
	/// entries and the second with seven, so the run starts are 16 and then 15 apart rather than
	/// evenly spaced.
	/// </summary>
	public const int STARPARTICLE01 = 1;

	public const int LINE1 = 2;

	public const int LINE2 = 3;

	public const int CIRCLEWHITE1 = 4;

	public const int CIRCLEWHITE2 = 5;

	public const int CIRCLEWHITE3 = 6;

	public const int CIRCLEWHITE4 = 7;

	public const int SHINE1 = 8;

	public const int PARTICLE01 = 9;

	public const int PARTICLE02 = 10;

	public const int PARTICLE03 = 11;

	public const int PARTICLE04 = 12;

	public const int PARTICLE05 = 13;

	public const int PARTICLE06 = 14;

	public const int PARTICLE07 = 15;

	public const int PARTICLE08 = 16;

	public const int STARPARTICLE02 = 17;

	public const int LINE3 = 18;

	public const int LINE4 = 19;

	public const int CIRCLEWHITE5 = 20;

	public const int CIRCLEWHITE6 = 21;

	public const int CIRCLEWHITE7 = 22;

	public const int CIRCLEWHITE8 = 23;

	public const int SHINE2 = 24;

	/// <summary>
	/// PARTICLE172 is 25 and PARTICLE9 is 26, while PARTICLE09 further down is 40. Names that
	/// differ only by a leading zero are separate values and must not be treated as the same entry.
	/// </summary>
	public const int PARTICLE172 = 25;

	public const int PARTICLE9 = 26;

	public const int PARTICLE10 = 27;

	public const int PARTICLE11 = 28;

	public const int PARTICLE12 = 29;

	public const int PARTICLE13 = 30;

	public const int PARTICLE14 = 31;

	public const int STARPARTICLE03 = 32;

	public const int LINE5 = 33;

	public const int LINE6 = 34;

	public const int CIRCLEWHITE9 = 35;

	public const int CIRCLEWHITE10 = 36;

	public const int CIRCLEWHITE11 = 37;

	public const int CIRCLEWHITE12 = 38;

	public const int SHINE3 = 39;

	/// <summary>
	/// The third run ends with nine particle entries, PARTICLE09 and PARTICLE15 through PARTICLE22,
	/// which take 40 to 48.
	/// </summary>
	public const int PARTICLE09 = 40;

	public const int PARTICLE15 = 41;

	public const int PARTICLE16 = 42;

	public const int PARTICLE17 = 43;

	public const int PARTICLE18 = 44;

	public const int PARTICLE19 = 45;

	public const int PARTICLE20 = 46;

	public const int PARTICLE21 = 47;

	public const int PARTICLE22 = 48;

	/// <summary>
	/// LINE7 to LINE10 take 49 to 52, followed by STARPARTICLE04 to STARPARTICLE10 at 53 to 59. In
	/// that stretch STARPARTICLEnn equals 49 plus nn, so STARPARTICLE10 is 59.
	/// </summary>
	public const int LINE7 = 49;

	public const int LINE8 = 50;

	public const int LINE9 = 51;

	public const int LINE10 = 52;

	public const int STARPARTICLE04 = 53;

	public const int STARPARTICLE05 = 54;

	public const int STARPARTICLE06 = 55;

	public const int STARPARTICLE07 = 56;

	public const int STARPARTICLE08 = 57;

	public const int STARPARTICLE09 = 58;

	public const int STARPARTICLE10 = 59;

	/// <summary>
	/// The R and L runs count their suffix down while the values rise: PARTICLE09Rn is 67 minus n
	/// and PARTICLE09Ln is 74 minus n, so R7 is 60 and L1 is 73.
	/// </summary>
	public const int PARTICLE09R7 = 60;

	public const int PARTICLE09R6 = 61;

	public const int PARTICLE09R5 = 62;

	public const int PARTICLE09R4 = 63;

	public const int PARTICLE09R3 = 64;

	public const int PARTICLE09R2 = 65;

	public const int PARTICLE09R1 = 66;

	public const int PARTICLE09L7 = 67;

	public const int PARTICLE09L6 = 68;

	public const int PARTICLE09L5 = 69;

	public const int PARTICLE09L4 = 70;

	public const int PARTICLE09L3 = 71;

	public const int PARTICLE09L2 = 72;

	public const int PARTICLE09L1 = 73;

	/// <summary>
	/// WHITE is the last and highest value, 74.
	/// </summary>
	public const int WHITE = 74;
}
/// <summary>
/// Numbers 70 entries, 0 to 69, most of them in ten stat groups of six.
/// </summary>
public class AeGetStarGirlsStatus
{
	/// <summary>
	/// STATUSWINn equals 5 minus n, so STATUSWIN5 is 0 and STATUSWIN1 is 4.
	/// </summary>
	public const int STATUSWIN5 = 0;

	public const int STATUSWIN4 = 1;

	public const int STATUSWIN3 = 2;

	public const int STATUSWIN2 = 3;

	public const int STATUSWIN1 = 4;

	public const int STATUSFONT2 = 5;

	/// <summary>
	/// Each stat group lists FRAME, PLUSBAR, GROWBAR, RANK, MAX, then the bare name, in that order.
	/// The groups start at 6 and step by 6 in the order LUCKY, ELECT, GRAVITY, ENERGY, PHYSICAL,
	/// DEXTERITY, SEARCH, DEFENSE, SHOOT, MELEE. Group k, counted from 0, has its FRAME at 6 plus
	/// 6k and its bare name five higher; for MELEE, k is 9, giving 60 and 65. Any insertion inside
	/// a group shifts every group after it.
	/// </summary>
	public const int LUCKYFRAME = 6;

	public const int LUCKYPLUSBAR = 7;

	public const int LUCKYGROWBAR = 8;

	public const int LUCKYRANK = 9;

	public const int LUCKYMAX = 10;

	public const int LUCKY = 11;

	public const int ELECTFRAME = 12;

	public const int ELECTPLUSBAR = 13;

	public const int ELECTGROWBAR = 14;

	public const int ELECTRANK = 15;

	public const int ELECTMAX = 16;

	public const int ELECT = 17;

	public const int GRAVITYFRAME = 18;

	public const int GRAVITYPLUSBAR = 19;

	public const int GRAVITYGROWBAR = 20;

	public const int GRAVITYRANK = 21;

	public const int GRAVITYMAX = 22;

	public const int GRAVITY = 23;

	public const int ENERGYFRAME = 24;

	public const int ENERGYPLUSBAR = 25;

	public const int ENERGYGROWBAR = 26;

	public const int ENERGYRANK = 27;

	public const int ENERGYMAX = 28;

	public const int ENERGY = 29;

	public const int PHYSICALFRAME = 30;

	public const int PHYSICALPLUSBAR = 31;

	public const int PHYSICALGROWBAR = 32;

	public const int PHYSICALRANK = 33;

	public const int PHYSICALMAX = 34;

	public const int PHYSICAL = 35;

	public const int DEXTERITYFRAME = 36;

	public const int DEXTERITYPLUSBAR = 37;

	public const int DEXTERITYGROWBAR = 38;

	public const int DEXTERITYRANK = 39;

	public const int DEXTERITYMAX = 40;

	public const int DEXTERITY = 41;

	public const int SEARCHFRAME = 42;

	public const int SEARCHPLUSBAR = 43;

	public const int SEARCHGROWBAR = 44;

	public const int SEARCHRANK = 45;

	public const int SEARCHMAX = 46;

	public const int SEARCH = 47;

	public const int DEFENSEFRAME = 48;

	public const int DEFENSEPLUSBAR = 49;

	public const int DEFENSEGROWBAR = 50;

	public const int DEFENSERANK = 51;

	public const int DEFENSEMAX = 52;

	public const int DEFENSE = 53;

	public const int SHOOTFRAME = 54;

	public const int SHOOTPLUSBAR = 55;

	public const int SHOOTGROWBAR = 56;

	public const int SHOOTRANK = 57;

	public const int SHOOTMAX = 58;

	public const int SHOOT = 59;

	public const int MELEEFRAME = 60;

	public const int MELEEPLUSBAR = 61;

	public const int MELEEGROWBAR = 62;

	public const int MELEERANK = 63;

	public const int MELEEMAX = 64;

	public const int MELEE = 65;

	/// <summary>
	/// STATUSFONT, the two slashes and NEXTBTN follow the last group at 66 to 69. NEXTBTN is the
	/// highest value here, not 0 as in the gacha result classes.
	/// </summary>
	public const int STATUSFONT = 66;

	public const int STATUSSLASH2 = 67;

	public const int STATUSSLASH1 = 68;

	public const int NEXTBTN = 69;
}
/// <summary>
/// Numbers 52 entries, 0 to 51.
/// </summary>
public class AeGirlEvolutionTopBefore
{
	public const int MATERIALWIN1 = 0;

	/// <summary>
	/// Four six-slot runs follow, each counting its suffix down from 6 to 1 while the values rise
	/// by one. For slot n, ITEMICONFRAMEn is 7 minus n, SLASHMARKn is 13 minus n, NEED_NUMn is 19
	/// minus n and POSSESS_NUMn is 25 minus n. Slot 1 thus maps to 6, 12, 18 and 24, and the same
	/// slot in neighbouring runs is always 6 apart.
	/// </summary>
	public const int ITEMICONFRAME6 = 1;

	public const int ITEMICONFRAME5 = 2;

	public const int ITEMICONFRAME4 = 3;

	public const int ITEMICONFRAME3 = 4;

	public const int ITEMICONFRAME2 = 5;

	public const int ITEMICONFRAME1 = 6;

	public const int SLASHMARK6 = 7;

	public const int SLASHMARK5 = 8;

	public const int SLASHMARK4 = 9;

	public const int SLASHMARK3 = 10;

	public const int SLASHMARK2 = 11;

	public const int SLASHMARK1 = 12;

	public const int NEED_NUM6 = 13;

	public const int NEED_NUM5 = 14;

	public const int NEED_NUM4 = 15;

	public const int NEED_NUM3 = 16;

	public const int NEED_NUM2 = 17;

	public const int NEED_NUM1 = 18;

	public const int POSSESS_NUM6 = 19;

	public const int POSSESS_NUM5 = 20;

	public const int POSSESS_NUM4 = 21;

	public const int POSSESS_NUM3 = 22;

	public const int POSSESS_NUM2 = 23;

	public const int POSSESS_NUM1 = 24;

	public const int ITEMTEXT = 25;

	public const int CREDITSNUMBER = 26;

	public const int CREDITSICON = 27;

	public const int CREDITSTEXT = 28;

	/// <summary>
	/// RANKUPBTN3 to RANKUPBTN1 take 29 to 31, then RANKUPBTNFONT takes 32. BASESELECTBTN4 to
	/// BASESELECTBTN1 take 33 to 36, while the unsuffixed BASESELECTBTN is 51, at the end.
	/// </summary>
	public const int RANKUPBTN3 = 29;

	public const int RANKUPBTN2 = 30;

	public const int RANKUPBTN1 = 31;

	public const int RANKUPBTNFONT = 32;

	public const int BASESELECTBTN4 = 33;

	public const int BASESELECTBTN3 = 34;

	public const int BASESELECTBTN2 = 35;

	public const int BASESELECTBTN1 = 36;

	/// <summary>
	/// HINTBASE6 to HINTBASE1 take 37 to 42, so HINTBASEn is 43 minus n.
	/// </summary>
	public const int HINTBASE6 = 37;

	public const int HINTBASE5 = 38;

	public const int HINTBASE4 = 39;

	public const int HINTBASE3 = 40;

	public const int HINTBASE2 = 41;

	public const int HINTBASE1 = 42;

	/// <summary>
	/// The HINT run does not keep one stride: HINT6, HINT5 and HINT4 are 43 to 45, HINTFONT2 takes
	/// 46, and HINT3, HINT2 and HINT1 are 47 to 49. The formula 49 minus n, which works for HINT4
	/// to HINT6, gives HINT3 one too low, at 46.
	/// </summary>
	public const int HINT6 = 43;

	public const int HINT5 = 44;

	public const int HINT4 = 45;

	public const int HINTFONT2 = 46;

	public const int HINT3 = 47;

	public const int HINT2 = 48;

	public const int HINT1 = 49;

	public const int HINTFONT = 50;

	/// <summary>
	/// The highest value, 51, sits apart from BASESELECTBTN1 to BASESELECTBTN4 at 33 to 36.
	/// </summary>
	public const int BASESELECTBTN = 51;
}
/// <summary>
/// Five values, 0 to 4.
/// </summary>
public class AeGirlsCardAE
{
	public const int GIRLSCARDBG = 0;

	public const int GIRLSCARD = 1;

	public const int RARITY = 2;

	public const int GIRLSCARDFRAME = 3;

	public const int GIRLSNAME = 4;
}
/// <summary>
/// Every class from here to the end shares one seven-value layout: BASE is 0, MOUTHn is n and EYEn
/// is n plus 3, so EYE2 is 5. Each name has an ATTACK and a DAMAGE class, 42 classes in all. None
/// of them shares a base type, so their values agree only because each class repeats the same
/// numbers.
/// </summary>
public class AeACHERNAR_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeACHERNAR_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeACRUX_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeACRUX_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALCOL_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALCOL_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALCYONE_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALCYONE_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALDEBARAN_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALDEBARAN_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALDERAMIN_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALDERAMIN_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
/// <summary>
/// Changing a value in one face class leaves its ATTACK or DAMAGE partner and all the others
/// unchanged, so an edit must be repeated by hand to keep the layouts equal.
/// </summary>
public class AeALFIRK_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALFIRK_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALGIEBA_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALGIEBA_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALGOL_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALGOL_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALIOTH_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALIOTH_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
/// <summary>
/// ALIOTH_FAM and ALIOTH_KAI are classes separate from ALIOTH, with the same seven values.
/// </summary>
public class AeALIOTH_FAM_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALIOTH_FAM_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALIOTH_KAI_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALIOTH_KAI_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALMACH_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALMACH_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNAIR_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNAIR_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNILAM_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNILAM_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNITAK_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALNITAK_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALPHARD_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALPHARD_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALPHA_LUPI_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALPHA_LUPI_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALTAIR_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeALTAIR_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
/// <summary>
/// ANDOROMEDA and ANDOROMEDA_KAI close the list with the same layout. EYE3, at 6, is the highest
/// value in every face class, so a table covering one face needs seven entries.
/// </summary>
public class AeANDOROMEDA_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeANDOROMEDA_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeANDOROMEDA_KAI_COM_BTL_ATTACK_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
public class AeANDOROMEDA_KAI_COM_BTL_DAMAGE_FACE
{
	public const int BASE = 0;

	public const int MOUTH1 = 1;

	public const int MOUTH2 = 2;

	public const int MOUTH3 = 3;

	public const int EYE1 = 4;

	public const int EYE2 = 5;

	public const int EYE3 = 6;
}
