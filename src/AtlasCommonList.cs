/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonList
{
	/// <summary>
	/// Values run from 0 to 134 with no gaps in ordinal name order, so there are 135 entries.
	/// Inserting a name in its sorted place shifts every later value by one, and compiled callers
	/// keep the old const numbers until they are rebuilt.
	/// </summary>
	public const int ALLCANCELBUTTON = 0;
	public const int ARMSCELLDPS = 1;
	public const int ARMSCELLELECTRON = 2;
	public const int ARMSCELLNO = 3;
	public const int ARMSCELLRANGE = 4;
	public const int ARMSCELLSHIELD = 5;
	public const int ARMSMAIN = 6;
	public const int ARMSSUB = 7;
	/// <summary>
	/// ATTRIBUTEICON_1 to _4 sit at 8 to 11 here against 0 to 3 in AtlasCommonBattle, an offset of
	/// 8; attribute 3 gives 8 + 2 = 10.
	/// </summary>
	public const int ATTRIBUTEICON_1 = 8;
	public const int ATTRIBUTEICON_2 = 9;
	public const int ATTRIBUTEICON_3 = 10;
	public const int ATTRIBUTEICON_4 = 11;
	public const int CLASSICON1 = 12;
	public const int CLASSICON2 = 13;
	public const int CLASSICON3 = 14;
	public const int CLASSICON4 = 15;
	public const int CLASSICON5 = 16;
	public const int COOKTIME = 17;
	public const int COST_GRAVITON = 18;
	public const int COST_NANOMACHINE = 19;
	public const int COST_PHOTON = 20;
	public const int COST_RAREMETAL = 21;
	public const int COUNTFRAME = 22;
	public const int DECISIONBTNFONT = 23;
	public const int DECISIONBTNFRAME1 = 24;
	public const int DECISIONBTNFRAME2 = 25;
	public const int DRAFTCROWN1 = 26;
	public const int DRAFTCROWN2 = 27;
	public const int DRAFTCROWN3 = 28;
	public const int FINDMARK = 29;
	/// <summary>
	/// GGCELLHP_n and GGHPBAR_n are each three consecutive values, 30 to 32 and 36 to 38.
	/// GGCELLLV1, GGCELLLV2 and GGCELLNO sit between them, so matching suffixes differ by 6;
	/// GGCELLHP_2 is 31 and GGHPBAR_2 is 37.
	/// </summary>
	public const int GGCELLHP_1 = 30;
	public const int GGCELLHP_2 = 31;
	public const int GGCELLHP_3 = 32;
	public const int GGCELLLV1 = 33;
	public const int GGCELLLV2 = 34;
	public const int GGCELLNO = 35;
	public const int GGHPBAR_1 = 36;
	public const int GGHPBAR_2 = 37;
	public const int GGHPBAR_3 = 38;
	public const int HINT1 = 39;
	public const int HINT2 = 40;
	public const int HINT3 = 41;
	public const int INACTIVE_ARMS1 = 42;
	public const int INACTIVE_ARMS2 = 43;
	public const int INACTIVE_ARMS3 = 44;
	public const int INACTIVE_GG1 = 45;
	public const int INACTIVE_GG2 = 46;
	public const int INACTIVE_GG3 = 47;
	public const int INACTIVE_GG4 = 48;
	public const int INACTIVE_GG5 = 49;
	public const int LEADERMARK = 50;
	/// <summary>
	/// LISTFRAME1 to 5 (51 to 55) and LISTFRAMECHECK1 to 5 (56 to 60) are two runs of five back to
	/// back, so a check entry is its plain counterpart plus 5; LISTFRAME3 is 53 and LISTFRAMECHECK3
	/// is 58. The _ARMS frames follow at 61 because '_' sorts after 'C'.
	/// </summary>
	public const int LISTFRAME1 = 51;
	public const int LISTFRAME2 = 52;
	public const int LISTFRAME3 = 53;
	public const int LISTFRAME4 = 54;
	public const int LISTFRAME5 = 55;
	public const int LISTFRAMECHECK1 = 56;
	public const int LISTFRAMECHECK2 = 57;
	public const int LISTFRAMECHECK3 = 58;
	public const int LISTFRAMECHECK4 = 59;
	public const int LISTFRAMECHECK5 = 60;
	public const int LISTFRAME_ARMS1 = 61;
	public const int LISTFRAME_ARMS2 = 62;
	public const int LISTFRAME_ARMS3 = 63;
	public const int LISTNEWMARK1 = 64;
	public const int LISTRARITYSTAR1 = 65;
	public const int LISTRARITYSTAR2 = 66;
	public const int LISTRARITYSTAR3 = 67;
	public const int LOCKMARK = 68;
	public const int LVMAXICON = 69;
	public const int MEMBERFRAME1 = 70;
	public const int MEMBERFRAME2 = 71;
	public const int MEMBERFRAME3 = 72;
	public const int MEMBERFRAME4 = 73;
	public const int MEMBERFRAME5 = 74;
	public const int MEMBERFRAMECHECK = 75;
	public const int MEMBERFRAMEINACTIVE = 76;
	public const int MEMBERSTACHIP1 = 77;
	public const int MEMBERSTACHIP3 = 78;
	public const int MEMBERSTACHIP4 = 79;
	public const int MEMBERSTACHIP5 = 80;
	public const int MEMBERSTAHOLE = 81;
	public const int ONLYGGNAME = 82;
	public const int PARAMETERBASE = 83;
	public const int PARAMETERCP = 84;
	public const int PARAMETERLV1 = 85;
	public const int PARAMETERLV2 = 86;
	public const int PARAMETERMAX = 87;
	public const int PARAMETERNO = 88;
	public const int PARAMETERRANK = 89;
	public const int PARAMETERSE = 90;
	public const int RANGEICON_1 = 91;
	public const int RANGEICON_2 = 92;
	public const int RANGEICON_3 = 93;
	/// <summary>
	/// ROBOTTYPE pairs start at 94, two per type, so type t and variant v give 94 + 2 × (t - 1) +
	/// (v - 1); ROBOTTYPE3_2 is 94 + 4 + 1 = 99.
	/// </summary>
	public const int ROBOTTYPE1_1 = 94;
	public const int ROBOTTYPE1_2 = 95;
	public const int ROBOTTYPE2_1 = 96;
	public const int ROBOTTYPE2_2 = 97;
	public const int ROBOTTYPE3_1 = 98;
	public const int ROBOTTYPE3_2 = 99;
	public const int ROBOTTYPE4_1 = 100;
	public const int ROBOTTYPE4_2 = 101;
	public const int SELECTCOUNTFRAME = 102;
	public const int SELECTMATERIAL = 103;
	public const int SKILLREMODELINGBASE = 104;
	public const int SORTFRAME = 105;
	public const int SWITCHARMSFRAME = 106;
	public const int SWITCHARMSMAIN_1 = 107;
	public const int SWITCHARMSMAIN_2 = 108;
	public const int SWITCHARMSSUB_1 = 109;
	public const int SWITCHARMSSUB_2 = 110;
	public const int TEAMSELECTED1 = 111;
	public const int TEAMSELECTED2 = 112;
	public const int TEAMSELECTED3 = 113;
	public const int TEAMSELECTED4 = 114;
	public const int TEAMSELECTED5 = 115;
	public const int TITLEFONT_1 = 116;
	public const int TITLEFONT_2 = 117;
	public const int TITLEFONT_3 = 118;
	public const int TITLEFONT_4 = 119;
	public const int TITLEFONT_5 = 120;
	public const int TITLEOBI1 = 121;
	public const int TITLEOBI2 = 122;
	/// <summary>
	/// The WEAPONICON names repeat AtlasCommonIconWeaponIcon's order shifted by 123, so MELEE, 4
	/// there, is 127 here.
	/// </summary>
	public const int WEAPONICON_BITATTACK = 123;
	public const int WEAPONICON_DEVICE = 124;
	public const int WEAPONICON_INTERRUPTION = 125;
	public const int WEAPONICON_LUNCHER = 126;
	public const int WEAPONICON_MELEE = 127;
	public const int WEAPONICON_MISILE = 128;
	public const int WEAPONICON_MULTISHOT = 129;
	public const int WEAPONICON_RIFLE = 130;
	public const int WEAPONICON_SHIELD = 131;
	public const int WEAPONICON_SINGLESHOT = 132;
	public const int WINDOWFRAME = 133;
	/// <summary>
	/// WINFRAMECOVER is the highest value, 134; it comes after WINDOWFRAME because 'WINF' sorts
	/// after 'WIND'.
	/// </summary>
	public const int WINFRAMECOVER = 134;
}
