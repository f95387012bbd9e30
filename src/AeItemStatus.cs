/// <summary>
/// Names thirty-four distinct int constants from 0 through 33. The order of shared names does not
/// follow AeGirlsStatus even where the names match.
/// </summary>
public class AeItemStatus{

		public const int BACK = 0;
		public const int BASE = 1;
		public const int GRADATION = 2;
		public const int LINEB = 3;
		/// <summary>
		/// LINER comes before LINEL here, which reverses their values compared with AeGirlsStatus.
		/// </summary>
		public const int LINER = 4;
		public const int LINEL = 5;
		public const int LINET = 6;
		public const int TITLELINE = 7;
		public const int DROPLISTBLACK = 8;
		public const int LABEL2_2 = 9;
		public const int LABEL2_1 = 10;
		public const int LABELFONT2 = 11;
		public const int LABELLINE = 12;
		public const int LABEL1_2 = 13;
		public const int LABEL1_1 = 14;
		public const int LABELFONT1 = 15;
		/// <summary>
		/// BASEPATTERN runs ascending, so 1_n equals 15 + n. RANKn likewise equals 22 + n, from 23
		/// to 30.
		/// </summary>
		public const int BASEPATTERN1_1 = 16;
		public const int BASEPATTERN1_2 = 17;
		public const int BASEPATTERN1_3 = 18;
		public const int DETAILTEXT = 19;
		public const int ITEM = 20;
		public const int ITEMBIG = 21;
		public const int NAME = 22;
		public const int RANK1 = 23;
		public const int RANK2 = 24;
		public const int RANK3 = 25;
		public const int RANK4 = 26;
		public const int RANK5 = 27;
		public const int RANK6 = 28;
		public const int RANK7 = 29;
		public const int RANK8 = 30;
		public const int LISTAREAPOS = 31;
		public const int SCROLLBAR = 32;
		public const int NODATA = 33;
		
}
