/// <summary>
/// Names fifty-eight distinct int constants from 0 through 57. Skill blocks, patterns and ranks
/// each follow a fixed stride, so a value can be derived from its name's number.
/// </summary>
public class AeDictionaryGG{
		public const int BASE = 0;
		public const int GRADATION = 1;
		public const int LINEB = 2;
		public const int LINEL = 3;
		public const int LINER = 4;
		public const int LINET = 5;
		public const int TITLELINE = 6;
		public const int LABEL3_3 = 7;
		public const int LABEL3_2 = 8;
		public const int LABEL3_1 = 9;
		public const int LABELFONT3 = 10;
		public const int WEAPONSUB = 11;
		public const int WEAPONMAIN = 12;
		/// <summary>
		/// The three skill blocks take five values each, in the order LINE_2, LINE_1, OPEN, INFO,
		/// NAME. Block n starts at 28 - 5n, so block 3 starts at 13 and block 1 starts at 23,
		/// ending with SKILLNAME1 at 27.
		/// </summary>
		public const int SKILLLINE3_2 = 13;
		public const int SKILLLINE3_1 = 14;
		public const int SKILLOPEN3 = 15;
		public const int SKILLINFO3 = 16;
		public const int SKILLNAME3 = 17;
		public const int SKILLLINE2_2 = 18;
		public const int SKILLLINE2_1 = 19;
		public const int SKILLOPEN2 = 20;
		public const int SKILLINFO2 = 21;
		public const int SKILLNAME2 = 22;
		public const int SKILLLINE1_2 = 23;
		public const int SKILLLINE1_1 = 24;
		public const int SKILLOPEN1 = 25;
		public const int SKILLINFO1 = 26;
		public const int SKILLNAME1 = 27;
		public const int LABEL2_3 = 28;
		public const int LABEL2_2 = 29;
		public const int LABEL2_1 = 30;
		public const int LABELFONT2 = 31;
		public const int LABEL1_3 = 32;
		public const int LABEL1_2 = 33;
		public const int LABEL1_1 = 34;
		public const int LABELFONT1 = 35;
		public const int COMPANYLOGO = 36;
		/// <summary>
		/// BASEPATTERN1_n equals 44 - n, so 1_7 is 37 and 1_1 is 43.
		/// </summary>
		public const int BASEPATTERN1_7 = 37;
		public const int BASEPATTERN1_6 = 38;
		public const int BASEPATTERN1_5 = 39;
		public const int BASEPATTERN1_4 = 40;
		public const int BASEPATTERN1_3 = 41;
		public const int BASEPATTERN1_2 = 42;
		public const int BASEPATTERN1_1 = 43;
		public const int GG = 44;
		public const int ROTATIONICON = 45;
		public const int DETAILTEXT = 46;
		public const int NAME = 47;
		public const int CUSTOM = 48;
		public const int MODELNO = 49;
		/// <summary>
		/// RANKn equals 49 + n, running from RANK1 at 50 to RANK8 at 57, the last value.
		/// </summary>
		public const int RANK1 = 50;
		public const int RANK2 = 51;
		public const int RANK3 = 52;
		public const int RANK4 = 53;
		public const int RANK5 = 54;
		public const int RANK6 = 55;
		public const int RANK7 = 56;
		public const int RANK8 = 57;
	
}
