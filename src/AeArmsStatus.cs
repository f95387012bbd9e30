/// <summary>
/// Names 91 integer constants, BACK through WEAPONICON, numbered 0 to 90 with no gap or repeat, so
/// each name maps to one distinct index within this class. The class holds no state and no methods,
/// and callers read the values directly. The run is dense and follows declaration order, so
/// inserting a name in the middle means renumbering every name after it. A value from here should
/// not be mixed with a same-named constant in another class, because the values differ between
/// classes.
/// </summary>
public class AeArmsStatus

{
		public const int BACK = 0;
		public const int BASE = 1;
		public const int GRADATION = 2;
		public const int LINEB = 3;
		public const int LINER = 4;
		/// <summary>
		/// LINER is 4 and LINEL is 5 here, while AeGGStatus gives LINEL 4 and LINER 5, so the same
		/// name resolves to a different index depending on which class it is read from.
		/// </summary>
		public const int LINEL = 5;
		public const int LINET = 6;
		public const int TITLELINE = 7;
		public const int SKILLLINE3_2 = 8;
		public const int SKILLLINE3_1 = 9;
		public const int SKILLINFO3 = 10;
		public const int SKILL3 = 11;
		public const int SKILLLINE2_2 = 12;
		public const int SKILLLINE2_1 = 13;
		public const int SKILLINFO2 = 14;
		public const int SKILL2 = 15;
		public const int SKILLLINE1_2 = 16;
		public const int SKILLLINE1_1 = 17;
		public const int SKILLINFO1 = 18;
		public const int SKILL1 = 19;
		public const int LABEL2_2 = 20;
		public const int LABEL2_1 = 21;
		public const int LABELFONT2 = 22;
		public const int RANGELINE2 = 23;
		public const int RANGELINE1 = 24;
		public const int RANGEFONT = 25;
		public const int RANGE_RANK = 26;
		public const int RANGE = 27;
		public const int HITLINE2 = 28;
		public const int HITLINE1 = 29;
		public const int HITFONT = 30;
		public const int HIT_RANK = 31;
		public const int HIT = 32;
		public const int BULLETSLINE2 = 33;
		public const int BULLETSLINE1 = 34;
		public const int BULLETSFONT = 35;
		public const int BULLETS_RANK = 36;
		public const int BULLETS = 37;
		public const int DELAYLINE2 = 38;
		public const int DELAYLINE1 = 39;
		public const int DELAYFONT = 40;
		public const int DELAY_RANK = 41;
		public const int DELAY = 42;
		public const int POWERLINE2 = 43;
		public const int POWERLINE1 = 44;
		public const int SHIELDFONT = 45;
		public const int ELECTRONFONT = 46;
		public const int POWERFONT = 47;
		public const int POWER_RANK = 48;
		public const int POWER = 49;
		public const int LABEL1_2 = 50;
		public const int LABEL1_1 = 51;
		public const int LABELFONT1 = 52;
		public const int COMPANYLOGO = 53;
		/// <summary>
		/// The five BASEPATTERN1_ names count upward from 54 to 58 in suffix order, while
		/// AeGGStatus numbers its BASEPATTERN1_ names in the opposite direction.
		/// </summary>
		public const int BASEPATTERN1_1 = 54;
		public const int BASEPATTERN1_2 = 55;
		public const int BASEPATTERN1_3 = 56;
		public const int BASEPATTERN1_4 = 57;
		public const int BASEPATTERN1_5 = 58;
		public const int ARMS = 59;
		public const int RAREMETAL = 60;
		public const int PHOTON = 61;
		public const int GRAVITON = 62;
		public const int NANOMACHINE = 63;
		public const int COSTNUM = 64;
		public const int DPSLINE2 = 65;
		public const int DPSLINE1 = 66;
		public const int DPSFONT = 67;
		public const int DPS = 68;
		public const int NAME = 69;
		public const int RANGEICON = 70;
		public const int ATTRIBUTEICON = 71;
		public const int SUBARMSICON = 72;
		/// <summary>
		/// RANK1 to RANK8 take 78 to 85 in order, so RANK1 + (n - 1) gives RANKn for n from 1 to 8;
		/// for example, n = 3 gives 80. An n outside 1..8 lands on a neighbouring name instead.
		/// </summary>
		public const int MAINARMSICON = 73;
		public const int LOCK = 74;
		public const int SELECT3 = 75;
		public const int SELECT2 = 76;
		public const int SELECT1 = 77;
		public const int RANK1 = 78;
		public const int RANK2 = 79;
		public const int RANK3 = 80;
		public const int RANK4 = 81;
		public const int RANK5 = 82;
		public const int RANK6 = 83;
		public const int RANK7 = 84;
		public const int RANK8 = 85;
		public const int EQUIPTYPETANK = 86;
		public const int EQUIPTYPESCOUT = 87;
		public const int EQUIPTYPESNIPE = 88;
		public const int EQUIPTYPEASSAULT = 89;
		public const int WEAPONICON = 90;

}
