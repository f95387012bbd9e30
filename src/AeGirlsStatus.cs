/// <summary>
/// Names one hundred twenty-two distinct int constants from 0 through 121. Most of the range is ten
/// stat blocks of eight values each, from 13 through 92. Each block starts at 13 + 8k for the k-th
/// stat counted from 0. Labels, level and experience values, selection markers and RANK1 to RANK8
/// follow the blocks.
/// </summary>
public class AeGirlsStatus{

		/// <summary>
		/// BACK takes 0 and pushes BASE to 1. LINEL 4 comes before LINER 5, the reverse of
		/// AeItemStatus, so shared names cannot be swapped between the two classes.
		/// </summary>
		public const int BACK = 0;
		public const int BASE = 1;
		public const int GRADATION = 2;
		public const int LINEB = 3;
		public const int LINEL = 4;
		public const int LINER = 5;
		public const int LINET = 6;
		public const int LINE = 7;
		public const int SPECIALINFO = 8;
		public const int SPECIAL = 9;
		public const int LABEL2_2 = 10;
		public const int LABEL2_1 = 11;
		public const int LABELFONT2 = 12;
		/// <summary>
		/// A block normally runs FRAME, PLUSBAR, GROWBAR, FONT, SLASH, _RANK, _MAX and then the
		/// bare name, at offsets 0 to 7. The blocks appear in the order LUCKY, DEXTERITY, ELECT,
		/// SEARCH, GRAVITY, DEFENSE, ENERGY, SHOOT, PHYSICAL, MELEE. For example, DEFENSE at k = 5
		/// starts at 53.
		/// </summary>
		public const int LUCKYFRAME = 13;
		public const int LUCKYPLUSBAR = 14;
		public const int LUCKYGROWBAR = 15;
		public const int LUCKYFONT = 16;
		public const int LUCKYSLASH = 17;
		public const int LUCKY_RANK = 18;
		public const int LUCKY_MAX = 19;
		public const int LUCKY = 20;
		public const int DEXTERITYFRAME = 21;
		public const int DEXTERITYPLUSBAR = 22;
		public const int DEXTERITYGROWBAR = 23;
		public const int DEXTERITYFONT = 24;
		public const int DEXTERITYSLASH = 25;
		public const int DEXTERITY_RANK = 26;
		public const int DEXTERITY_MAX = 27;
		public const int DEXTERITY = 28;
		public const int ELECTFRAME = 29;
		public const int ELECTPLUSBAR = 30;
		public const int ELECTGROWBAR = 31;
		public const int ELECTFONT = 32;
		public const int ELECTSLASH = 33;
		public const int ELECT_RANK = 34;
		public const int ELECT_MAX = 35;
		public const int ELECT = 36;
		public const int SEARCHFRAME = 37;
		public const int SEARCHPLUSBAR = 38;
		public const int SEARCHGROWBAR = 39;
		public const int SEARCHFONT = 40;
		public const int SEARCHSLASH = 41;
		public const int SEARCH_RANK = 42;
		public const int SEARCH_MAX = 43;
		public const int SEARCH = 44;
		/// <summary>
		/// The GRAVITY block places FONT at offset 1 (46) and moves the bars to 47 and 48. Adding 3
		/// to its start therefore gives GRAVITYGROWBAR 48, not GRAVITYFONT 46.
		/// </summary>
		public const int GRAVITYFRAME = 45;
		public const int GRAVITYFONT = 46;
		public const int GRAVITYPLUSBAR = 47;
		public const int GRAVITYGROWBAR = 48;
		public const int GRAVITYSLASH = 49;
		public const int GRAVITY_RANK = 50;
		public const int GRAVITY_MAX = 51;
		public const int GRAVITY = 52;
		public const int DEFENSEFRAME = 53;
		public const int DEFENSEPLUSBAR = 54;
		public const int DEFENSEGROWBAR = 55;
		public const int DEFENSEFONT = 56;
		public const int DEFENSESLASH = 57;
		public const int DEFENSE_RANK = 58;
		public const int DEFENSE_MAX = 59;
		public const int DEFENSE = 60;
		public const int ENERGYFRAME = 61;
		public const int ENERGYPLUSBAR = 62;
		public const int ENERGYGROWBAR = 63;
		public const int ENERGYFONT = 64;
		public const int ENERGYSLASH = 65;
		public const int ENERGY_RANK = 66;
		public const int ENERGY_MAX = 67;
		public const int ENERGY = 68;
		public const int SHOOTFRAME = 69;
		public const int SHOOTPLUSBAR = 70;
		public const int SHOOTGROWBAR = 71;
		public const int SHOOTFONT = 72;
		public const int SHOOTSLASH = 73;
		public const int SHOOT_RANK = 74;
		public const int SHOOT_MAX = 75;
		public const int SHOOT = 76;
		public const int PHYSICALFRAME = 77;
		public const int PHYSICALPLUSBAR = 78;
		public const int PHYSICALGROWBAR = 79;
		public const int PHYSICALFONT = 80;
		public const int PHYSICALSLASH = 81;
		public const int PHYSICAL_RANK = 82;
		public const int PHYSICAL_MAX = 83;
		public const int PHYSICAL = 84;
		public const int MELEEFRAME = 85;
		public const int MELEEPLUSBAR = 86;
		public const int MELEEGROWBAR = 87;
		public const int MELEEFONT = 88;
		public const int MELEESLASH = 89;
		public const int MELEE_RANK = 90;
		public const int MELEE_MAX = 91;
		public const int MELEE = 92;
		/// <summary>
		/// The first label group, 93 to 95, comes after all the stat blocks, while the second label
		/// group sits at 10 to 12 before them.
		/// </summary>
		public const int LABEL1_2 = 93;
		public const int LABEL1_1 = 94;
		public const int LABELFONT1 = 95;
		public const int FINDMARK = 96;
		public const int FINDNUM = 97;
		public const int EXPFRAME = 98;
		public const int EXPBAR = 99;
		public const int EXPNEXT = 100;
		public const int LVNUMBER = 101;
		public const int NEXTFONT = 102;
		public const int LVFONT = 103;
		public const int GIRLSCARD = 104;
		public const int NAME = 105;
		public const int CLASS = 106;
		public const int GIRLSSTAMINA = 107;
		public const int DRAFTCROWN = 108;
		public const int DRAFTNUM = 109;
		public const int LOCK = 110;
		/// <summary>
		/// SELECTn equals 114 - n, so SELECT3 is 111 and SELECT1 is 113.
		/// </summary>
		public const int SELECT3 = 111;
		public const int SELECT2 = 112;
		public const int SELECT1 = 113;
		/// <summary>
		/// RANKn equals 113 + n, so RANK1 is 114 and RANK8 is 121, the highest value.
		/// </summary>
		public const int RANK1 = 114;
		public const int RANK2 = 115;
		public const int RANK3 = 116;
		public const int RANK4 = 117;
		public const int RANK5 = 118;
		public const int RANK6 = 119;
		public const int RANK7 = 120;
		public const int RANK8 = 121;
	
}
