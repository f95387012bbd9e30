/// <summary>
/// Names 104 integer constants, BACK through ROBOTTYPE, numbered 0 to 103 with no gap or repeat.
/// Several names also appear in AeArmsStatus, but only BACK, BASE, GRADATION, LINEB and LINET keep
/// the same value. Others, such as COSTNUM at 87 here and 64 there, do not, so a value is only
/// meaningful against the class it came from. Each constant is a C# const, so its number is copied
/// into reading code at compile time, and a change takes effect only where that code is rebuilt.
/// </summary>
public class AeGGStatus

{
		public const int BACK = 0;
		public const int BASE = 1;
		public const int GRADATION = 2;
		public const int LINEB = 3;
		public const int LINEL = 4;
		public const int LINER = 5;
		public const int LINET = 6;
		public const int LINE = 7;
		public const int WEAPONSUB = 8;
		public const int WEAPONMAIN = 9;
		public const int LABEL3_2 = 10;
		public const int LABEL3_1 = 11;
		public const int LABELFONT3 = 12;
		public const int SKILLLINE3_2 = 13;
		public const int SKILLLINE3_1 = 14;
		/// <summary>
		/// In each of the three skill groups, the plain SKILLGAUGEn name sits directly before
		/// SKILLGAUGEn_4 through SKILLGAUGEn_1, which count down in suffix order; for example,
		/// SKILLGAUGE3 is 15 and SKILLGAUGE3_1 is 19.
		/// </summary>
		public const int SKILLGAUGE3 = 15;
		public const int SKILLGAUGE3_4 = 16;
		public const int SKILLGAUGE3_3 = 17;
		public const int SKILLGAUGE3_2 = 18;
		public const int SKILLGAUGE3_1 = 19;
		public const int SKILLFONT3 = 20;
		public const int SKILLOPEN3 = 21;
		public const int SKILLINFO3 = 22;
		public const int SKILL3 = 23;
		public const int SKILLLINE2_2 = 24;
		public const int SKILLLINE2_1 = 25;
		public const int SKILLFONT2 = 26;
		public const int SKILLGAUGE2 = 27;
		public const int SKILLGAUGE2_4 = 28;
		public const int SKILLGAUGE2_3 = 29;
		public const int SKILLGAUGE2_2 = 30;
		public const int SKILLGAUGE2_1 = 31;
		public const int SKILLOPEN2 = 32;
		public const int SKILLINFO2 = 33;
		public const int SKILL2 = 34;
		public const int SKILLLINE1_2 = 35;
		public const int SKILLLINE1_1 = 36;
		public const int SKILLFONT1 = 37;
		public const int SKILLGAUGE1 = 38;
		public const int SKILLGAUGE1_4 = 39;
		public const int SKILLGAUGE1_3 = 40;
		public const int SKILLGAUGE1_2 = 41;
		public const int SKILLGAUGE1_1 = 42;
		public const int SKILLOPEN1 = 43;
		public const int SKILLINFO1 = 44;
		public const int SKILL1 = 45;
		public const int LABEL2_2 = 46;
		public const int LABEL2_1 = 47;
		public const int LABELFONT2 = 48;
		public const int FUELLINE1_2 = 49;
		public const int FUELINE1_1 = 50;
		public const int FONTFUEL = 51;
		public const int FUEL = 52;
		/// <summary>
		/// The fuel, thruster and armor groups each place their RANK name right after the plain
		/// stat name, as with FUEL at 52 and FUELRANK at 53, whereas AeArmsStatus places each _RANK
		/// name before its stat.
		/// </summary>
		public const int FUELRANK = 53;
		public const int THRUSTERLINE1_2 = 54;
		public const int THRUSTERLINE1_1 = 55;
		public const int THRUSTERFONT = 56;
		public const int THRUSTER = 57;
		public const int THRUSTERRANK = 58;
		public const int ARMORLINE1_2 = 59;
		public const int ARMORLINE1_1 = 60;
		public const int ARMORFONT = 61;
		public const int ARMOR = 62;
		public const int ARMORRANK = 63;
		public const int LABEL1_2 = 64;
		public const int LABEL1_1 = 65;
		public const int LABELFONT1 = 66;
		public const int HPLINE1_2 = 67;
		public const int HPLINE1_1 = 68;
		public const int HPFONT = 69;
		public const int HP = 70;
		public const int EXPFRAME = 71;
		public const int EXPBAR = 72;
		public const int EXPNEXT = 73;
		public const int LV = 74;
		public const int NEXTFONT = 75;
		public const int LVFONT = 76;
		public const int COMPANYLOGO = 77;
		/// <summary>
		/// BASEPATTERN1_7 down to BASEPATTERN1_1 run from 78 to 84, so the index falls as the
		/// suffix rises: BASEPATTERN1_k is 85 - k, and k = 7 gives 78.
		/// </summary>
		public const int BASEPATTERN1_7 = 78;
		public const int BASEPATTERN1_6 = 79;
		public const int BASEPATTERN1_5 = 80;
		public const int BASEPATTERN1_4 = 81;
		public const int BASEPATTERN1_3 = 82;
		public const int BASEPATTERN1_2 = 83;
		public const int BASEPATTERN1_1 = 84;
		public const int GG = 85;
		public const int NANOMACHINE = 86;
		public const int COSTNUM = 87;
		public const int NAME = 88;
		public const int CUSTOM = 89;
		public const int MODELNO = 90;
		public const int LOCK = 91;
		public const int SELECT3 = 92;
		public const int SELECT2 = 93;
		public const int SELECT1 = 94;
		/// <summary>
		/// RANK1 to RANK8 are 95 to 102, so RANKn is 94 + n, which is 17 above the same name in
		/// AeArmsStatus.
		/// </summary>
		public const int RANK1 = 95;
		public const int RANK2 = 96;
		public const int RANK3 = 97;
		public const int RANK4 = 98;
		public const int RANK5 = 99;
		public const int RANK6 = 100;
		public const int RANK7 = 101;
		public const int RANK8 = 102;
		public const int ROBOTTYPE = 103;

}
