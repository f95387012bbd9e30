/// <summary>
/// Names forty-four distinct int constants from 0 through 43. The item rows here have four slots
/// instead of six, so shared names carry different numbers than in AeDictionaryArms.
/// </summary>
public class AeDictionaryCook{
		public const int BASE = 0;
		public const int GRADATION = 1;
		public const int LINEB = 2;
		public const int LINEL = 3;
		public const int LINER = 4;
		public const int LINET = 5;
		public const int TITLELINE = 6;
		/// <summary>
		/// ITEMICONFRAMEn = 11 - n, ITEMICONn = 15 - n and NEED_NUMn = 19 - n. For example,
		/// ITEMICON1 is 14 here but 18 in AeDictionaryArms.
		/// </summary>
		public const int ITEMICONFRAME4 = 7;
		public const int ITEMICONFRAME3 = 8;
		public const int ITEMICONFRAME2 = 9;
		public const int ITEMICONFRAME1 = 10;
		public const int ITEMICON4 = 11;
		public const int ITEMICON3 = 12;
		public const int ITEMICON2 = 13;
		public const int ITEMICON1 = 14;
		public const int NEED_NUM4 = 15;
		public const int NEED_NUM3 = 16;
		public const int NEED_NUM2 = 17;
		public const int NEED_NUM1 = 18;
		public const int LABEL3_3 = 19;
		public const int LABEL3_2 = 20;
		public const int LABEL3_1 = 21;
		public const int LABELFONT3 = 22;
		public const int COOKINGEFFECTLINE1_2 = 23;
		public const int COOKINGEFFECTLINE1_1 = 24;
		public const int COOKINGEFFECTTIME = 25;
		public const int COOKINGEFFECT = 26;
		public const int LABEL2_3 = 27;
		public const int LABEL2_2 = 28;
		public const int LABEL2_1 = 29;
		public const int LABELFONT2 = 30;
		public const int LABEL1_3 = 31;
		public const int LABEL1_2 = 32;
		public const int LABEL1_1 = 33;
		public const int LABELFONT1 = 34;
		/// <summary>
		/// The five BASEPATTERN values descend by name, so BASEPATTERN1_n equals 40 - n.
		/// </summary>
		public const int BASEPATTERN1_5 = 35;
		public const int BASEPATTERN1_4 = 36;
		public const int BASEPATTERN1_3 = 37;
		public const int BASEPATTERN1_2 = 38;
		public const int BASEPATTERN1_1 = 39;
		public const int COOKICON = 40;
		public const int DETAILTEXT = 41;
		public const int NAME = 42;
		public const int TYPE = 43;
}
