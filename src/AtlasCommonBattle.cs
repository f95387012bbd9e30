/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonBattle
{
	/// <summary>
	/// Values start at 0 and rise by one per line with no gaps or repeats, and the names run in
	/// ordinal character order, so each value is the zero-based position of its name in a sorted
	/// list of 213 entries. Adding a name in its sorted place moves every later value up by one.
	/// Because const values are copied into calling code at compile time, an assembly built against
	/// the old numbers keeps them until it is rebuilt.
	/// </summary>
	public const int ATTRIBUTEICON_1 = 0;
	public const int ATTRIBUTEICON_2 = 1;
	/// <summary>
	/// ATTRIBUTEICON_1 to _4 hold 0 to 3 here but 8 to 11 in AtlasCommonList, so attribute n from 1
	/// to 4 maps to n - 1 in this class; n = 3 gives 2.
	/// </summary>
	public const int ATTRIBUTEICON_3 = 2;
	public const int ATTRIBUTEICON_4 = 3;
	public const int BACKBLACK = 4;
	public const int BLACKGRADA = 5;
	/// <summary>
	/// BOSSHPBAR1 to 3 are consecutive, 6 to 8, so BOSSHPBAR1 + (n - 1) selects entry n; n = 3
	/// gives 8.
	/// </summary>
	public const int BOSSHPBAR1 = 6;
	public const int BOSSHPBAR2 = 7;
	public const int BOSSHPBAR3 = 8;
	/// <summary>
	/// The C, L and R groups of BOSSHPBASE hold three values each and follow one another: C is 9 to
	/// 11, L is 12 to 14 and R is 15 to 17. Within a group, entry n is the group's first value plus
	/// n - 1, so BOSSHPBASEL2 is 12 + 1 = 13.
	/// </summary>
	public const int BOSSHPBASEC1 = 9;
	public const int BOSSHPBASEC2 = 10;
	public const int BOSSHPBASEC3 = 11;
	public const int BOSSHPBASEL1 = 12;
	public const int BOSSHPBASEL2 = 13;
	public const int BOSSHPBASEL3 = 14;
	public const int BOSSHPBASER1 = 15;
	public const int BOSSHPBASER2 = 16;
	public const int BOSSHPBASER3 = 17;
	public const int BOSSPARTSHPBASE1 = 18;
	public const int BOSSPARTSHPBASE2 = 19;
	public const int BOSSPARTSHPBASE3 = 20;
	public const int BOSSPARTSPROTECTIONICON = 21;
	public const int COMWIN1 = 22;
	/// <summary>
	/// COMWINBASE1_k and COMWINBASE2_k form two runs of five, 23 to 27 and 28 to 32, so set s and
	/// suffix k give 23 + 5 × (s - 1) + (k - 1); COMWINBASE2_4 works out to 23 + 5 + 3 = 31.
	/// </summary>
	public const int COMWINBASE1_1 = 23;
	public const int COMWINBASE1_2 = 24;
	public const int COMWINBASE1_3 = 25;
	public const int COMWINBASE1_4 = 26;
	public const int COMWINBASE1_5 = 27;
	public const int COMWINBASE2_1 = 28;
	public const int COMWINBASE2_2 = 29;
	public const int COMWINBASE2_3 = 30;
	public const int COMWINBASE2_4 = 31;
	public const int COMWINBASE2_5 = 32;
	public const int COMWINFACE1 = 33;
	public const int COMWINFACE2 = 34;
	public const int CRITICAL = 35;
	public const int DEF_DOWN = 36;
	public const int DEF_UP = 37;
	public const int DMG_DOWN = 38;
	public const int DMG_NONE = 39;
	public const int DMG_UP = 40;
	/// <summary>
	/// DRAFTCROWN1 is 41 here, 0 in AtlasCommonBattleTeamWinSortie and 26 in AtlasCommonList, so a
	/// value picks the intended entry only when it is read against the class it came from.
	/// </summary>
	public const int DRAFTCROWN1 = 41;
	public const int DRAFTCROWN2 = 42;
	public const int DRAFTCROWN3 = 43;
	public const int ENEMMYBASE = 44;
	public const int FEAR = 45;
	public const int GUTS = 46;
	public const int HEAT = 47;
	public const int HIT_DOWN = 48;
	public const int HIT_UP = 49;
	public const int HPBAR1 = 50;
	public const int HPBAR2 = 51;
	public const int HPBAR3 = 52;
	public const int LDRMARK = 53;
	public const int LINKBAR = 54;
	public const int LINKBARBASE1 = 55;
	public const int LINKBARBASE2 = 56;
	public const int LINKSELECTFONT = 57;
	public const int LINKSELECTPARTS1 = 58;
	public const int LINKSELECTPARTS2 = 59;
	public const int LINKSELECTPARTS3 = 60;
	public const int LINKTARGET1 = 61;
	public const int LINKTARGET2 = 62;
	public const int LINKTARGET3 = 63;
	public const int LINKTARGET4 = 64;
	public const int LINKTARGET5 = 65;
	public const int LINKTARGETEF = 66;
	public const int LINKTARGETEFRING = 67;
	public const int LINKTARGETFONT = 68;
	public const int LINKTARGETLINE1 = 69;
	public const int LINKTARGETLINE2 = 70;
	public const int MASK = 71;
	public const int MEMBERBASE = 72;
	/// <summary>
	/// The three MEMBERHPBN runs each hold suffixes 0 to 9 back to back from 73, so set s and digit
	/// d give 73 + 10 × (s - 1) + d; set 2, digit 4 gives 73 + 10 + 4 = 87, which is MEMBERHPBN2_4.
	/// A digit of 10 from set 3 would land on 103, MINIBASEHPBASE1.
	/// </summary>
	public const int MEMBERHPBN1_0 = 73;
	public const int MEMBERHPBN1_1 = 74;
	public const int MEMBERHPBN1_2 = 75;
	public const int MEMBERHPBN1_3 = 76;
	public const int MEMBERHPBN1_4 = 77;
	public const int MEMBERHPBN1_5 = 78;
	public const int MEMBERHPBN1_6 = 79;
	public const int MEMBERHPBN1_7 = 80;
	public const int MEMBERHPBN1_8 = 81;
	public const int MEMBERHPBN1_9 = 82;
	public const int MEMBERHPBN2_0 = 83;
	public const int MEMBERHPBN2_1 = 84;
	public const int MEMBERHPBN2_2 = 85;
	public const int MEMBERHPBN2_3 = 86;
	public const int MEMBERHPBN2_4 = 87;
	public const int MEMBERHPBN2_5 = 88;
	public const int MEMBERHPBN2_6 = 89;
	public const int MEMBERHPBN2_7 = 90;
	public const int MEMBERHPBN2_8 = 91;
	public const int MEMBERHPBN2_9 = 92;
	public const int MEMBERHPBN3_0 = 93;
	public const int MEMBERHPBN3_1 = 94;
	public const int MEMBERHPBN3_2 = 95;
	public const int MEMBERHPBN3_3 = 96;
	public const int MEMBERHPBN3_4 = 97;
	public const int MEMBERHPBN3_5 = 98;
	public const int MEMBERHPBN3_6 = 99;
	public const int MEMBERHPBN3_7 = 100;
	public const int MEMBERHPBN3_8 = 101;
	public const int MEMBERHPBN3_9 = 102;
	public const int MINIBASEHPBASE1 = 103;
	public const int MINIBASEHPBASE2 = 104;
	public const int MINIBASEHPBASE3 = 105;
	public const int MINICUTINBASE = 106;
	public const int MINIFACE1 = 107;
	public const int MINIFACE2 = 108;
	public const int MINIFACE3 = 109;
	public const int MINIFACE4 = 110;
	/// <summary>
	/// MINIHP uses the same layout from 111: set s and digit d give 111 + 10 × (s - 1) + d, so
	/// MINIHP3_6 is 111 + 20 + 6 = 137.
	/// </summary>
	public const int MINIHP1_0 = 111;
	public const int MINIHP1_1 = 112;
	public const int MINIHP1_2 = 113;
	public const int MINIHP1_3 = 114;
	public const int MINIHP1_4 = 115;
	public const int MINIHP1_5 = 116;
	public const int MINIHP1_6 = 117;
	public const int MINIHP1_7 = 118;
	public const int MINIHP1_8 = 119;
	public const int MINIHP1_9 = 120;
	public const int MINIHP2_0 = 121;
	public const int MINIHP2_1 = 122;
	public const int MINIHP2_2 = 123;
	public const int MINIHP2_3 = 124;
	public const int MINIHP2_4 = 125;
	public const int MINIHP2_5 = 126;
	public const int MINIHP2_6 = 127;
	public const int MINIHP2_7 = 128;
	public const int MINIHP2_8 = 129;
	public const int MINIHP2_9 = 130;
	public const int MINIHP3_0 = 131;
	public const int MINIHP3_1 = 132;
	public const int MINIHP3_2 = 133;
	public const int MINIHP3_3 = 134;
	public const int MINIHP3_4 = 135;
	public const int MINIHP3_5 = 136;
	public const int MINIHP3_6 = 137;
	public const int MINIHP3_7 = 138;
	public const int MINIHP3_8 = 139;
	public const int MINIHP3_9 = 140;
	public const int MINIHPBAR1 = 141;
	public const int MINIHPBAR2 = 142;
	public const int MINIHPBAR3 = 143;
	public const int MINIHPBARD = 144;
	public const int MINIHPQUESTION1 = 145;
	public const int MINIHPQUESTION2 = 146;
	public const int MINIHPQUESTION3 = 147;
	public const int MINIHPSLASH1 = 148;
	public const int MINIHPSLASH2 = 149;
	public const int MINIHPSLASH3 = 150;
	public const int NOISE = 151;
	public const int READY = 152;
	public const int RELIEFADD = 153;
	public const int RELIEFBALLOON = 154;
	public const int RELOAD = 155;
	public const int RINGTIMER1 = 156;
	public const int RINGTIMER2 = 157;
	public const int RINGTIMER3 = 158;
	public const int RINGTIMER4 = 159;
	public const int RINGTIMERBASE = 160;
	public const int SPECIALARROW = 161;
	public const int SPECIALBASE = 162;
	public const int SPECIALBTNBLUE1 = 163;
	public const int SPECIALBTNBLUE2 = 164;
	public const int SPECIALBTNGRAY1 = 165;
	public const int SPECIALBTNGRAY2 = 166;
	public const int SPECIALBTNRED1 = 167;
	public const int SPECIALBTNRED2 = 168;
	public const int SPECIALINFOWIN = 169;
	public const int STAMINABASE = 170;
	public const int STAMINACHIP1 = 171;
	public const int STAMINACHIP3 = 172;
	public const int STAMINACHIP4 = 173;
	public const int STAMINACHIP5 = 174;
	public const int SYSERROR = 175;
	public const int TEAMBASEHPBASE1 = 176;
	public const int TEAMBASEHPBASE2 = 177;
	public const int TEAMBASEHPBASE3 = 178;
	public const int TEAMBASEHPDANGER = 179;
	/// <summary>
	/// TEAMBASEP2 through TEAMBASEP5 each hold suffixes 1 to 5 in strides of five from 180, so
	/// group p and suffix k give 180 + 5 × (p - 2) + (k - 1); TEAMBASEP4_3 is 180 + 10 + 2 = 192.
	/// </summary>
	public const int TEAMBASEP2_1 = 180;
	public const int TEAMBASEP2_2 = 181;
	public const int TEAMBASEP2_3 = 182;
	public const int TEAMBASEP2_4 = 183;
	public const int TEAMBASEP2_5 = 184;
	public const int TEAMBASEP3_1 = 185;
	public const int TEAMBASEP3_2 = 186;
	public const int TEAMBASEP3_3 = 187;
	public const int TEAMBASEP3_4 = 188;
	public const int TEAMBASEP3_5 = 189;
	public const int TEAMBASEP4_1 = 190;
	public const int TEAMBASEP4_2 = 191;
	public const int TEAMBASEP4_3 = 192;
	public const int TEAMBASEP4_4 = 193;
	public const int TEAMBASEP4_5 = 194;
	public const int TEAMBASEP5_1 = 195;
	public const int TEAMBASEP5_2 = 196;
	public const int TEAMBASEP5_3 = 197;
	public const int TEAMBASEP5_4 = 198;
	public const int TEAMBASEP5_5 = 199;
	/// <summary>
	/// TEAMBASEP5_FONT takes 200, so the TEAMBASEP6 run begins at 201 rather than the 200 the
	/// stride above would give. The group formula therefore stops at group 5, and group 6 uses 201
	/// + (k - 1).
	/// </summary>
	public const int TEAMBASEP5_FONT = 200;
	public const int TEAMBASEP6_1 = 201;
	public const int TEAMBASEP6_2 = 202;
	public const int TEAMBASEP6_3 = 203;
	public const int TEAMBASEP6_4 = 204;
	public const int TEAMBASEP6_5 = 205;
	public const int TEAMBREAK = 206;
	public const int TEAMDOWN = 207;
	public const int TEAMDOWNBLACK = 208;
	public const int TEAMHOLD = 209;
	public const int TEAMLINK = 210;
	public const int TEAMLINKTAP = 211;
	/// <summary>
	/// TEAMLINKTAPADD is the highest value, 212, so an array with one slot per constant of this
	/// class needs 213 elements.
	/// </summary>
	public const int TEAMLINKTAPADD = 212;
}
