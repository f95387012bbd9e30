/// <summary>
/// Names forty distinct int constants from 0 through 39. Paired lines, three font and value triples
/// and three label groups fill the middle of the range.
/// </summary>
public class AeDictionarySG{
		public const int BASE = 0;
		public const int GRADATION = 1;
		public const int LINEB = 2;
		public const int LINEL = 3;
		public const int LINER = 4;
		public const int LINET = 5;
		public const int LINE3_2 = 6;
		public const int LINE3_1 = 7;
		public const int LINE2_2 = 8;
		public const int LINE2_1 = 9;
		public const int LINE1_2 = 10;
		public const int LINE1_1 = 11;
		public const int LINE = 12;
		/// <summary>
		/// Each PLOFONT value plus 3 gives the value of the same name, for example
		/// PLOFONT_CONSTELLATION 13 + 3 = CONSTELLATION 16.
		/// </summary>
		public const int PLOFONT_CONSTELLATION = 13;
		public const int PLOFONT_HEIGHT = 14;
		public const int PLOFONT_AGE = 15;
		public const int CONSTELLATION = 16;
		public const int HEIGHT = 17;
		public const int AGE = 18;
		public const int LABEL3_3 = 19;
		public const int LABEL3_2 = 20;
		public const int LABEL3_1 = 21;
		public const int LABELFONT3 = 22;
		public const int LABEL2_3 = 23;
		public const int LABEL2_2 = 24;
		public const int LABEL2_1 = 25;
		/// <summary>
		/// SPECIAL at 26 sits between LABEL2_1 and LABELFONT2. In the other two label groups, the
		/// font directly follows the _1 label.
		/// </summary>
		public const int SPECIAL = 26;
		public const int LABELFONT2 = 27;
		public const int LABEL1_3 = 28;
		public const int LABEL1_2 = 29;
		public const int LABEL1_1 = 30;
		public const int LABELFONT1 = 31;
		public const int GIRLSCARDAE = 32;
		public const int SIZEBTN = 33;
		public const int VOICEBTN = 34;
		public const int SPECIALTEXT = 35;
		public const int DETAILTEXT = 36;
		public const int NAME = 37;
		public const int CASTNAME = 38;
		public const int CLASS = 39;
		
}
