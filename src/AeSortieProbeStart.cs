/// <summary>
/// Names 52 integer constants, GIRLSSELECTBGB1R1 through WHITE1, numbered 0 to 51 with no gap or
/// repeat. The names form ordered runs whose indices follow from their suffixes.
/// </summary>
public class AeSortieProbeStart

{
		/// <summary>
		/// The sixteen GIRLSSELECTBG names come in blocks of four, ordered B1, B2, T2, T1, and each
		/// block runs R1, R2, L2, L1. So GIRLSSELECTBGT2L2 is block 2 times 4 plus position 2,
		/// which gives 10.
		/// </summary>
		public const int GIRLSSELECTBGB1R1 = 0;
		public const int GIRLSSELECTBGB1R2 = 1;
		public const int GIRLSSELECTBGB1L2 = 2;
		public const int GIRLSSELECTBGB1L1 = 3;
		public const int GIRLSSELECTBGB2R1 = 4;
		public const int GIRLSSELECTBGB2R2 = 5;
		public const int GIRLSSELECTBGB2L2 = 6;
		public const int GIRLSSELECTBGB2L1 = 7;
		public const int GIRLSSELECTBGT2R1 = 8;
		public const int GIRLSSELECTBGT2R2 = 9;
		public const int GIRLSSELECTBGT2L2 = 10;
		public const int GIRLSSELECTBGT2L1 = 11;
		public const int GIRLSSELECTBGT1R1 = 12;
		public const int GIRLSSELECTBGT1R2 = 13;
		public const int GIRLSSELECTBGT1L2 = 14;
		public const int GIRLSSELECTBGT1L1 = 15;
		public const int GIRLSSELECTBG03 = 16;
		public const int BACKBLACK = 17;
		public const int CIRCLE01B = 18;
		public const int CIRCLE01T = 19;
		public const int CIRCLE02B = 20;
		public const int CIRCLE02T = 21;
		public const int GRADATION2 = 22;
		public const int GRADATION1 = 23;
		public const int BGLINE1 = 24;
		public const int BGLINE2 = 25;
		public const int STARTFONT = 26;
		/// <summary>
		/// LINEB01 to LINEB09 are 27 to 35 and LINET01 to LINET09 are 36 to 44, so LINEBnn is 26 +
		/// nn and LINETnn is nine higher.
		/// </summary>
		public const int LINEB01 = 27;
		public const int LINEB02 = 28;
		public const int LINEB03 = 29;
		public const int LINEB04 = 30;
		public const int LINEB05 = 31;
		public const int LINEB06 = 32;
		public const int LINEB07 = 33;
		public const int LINEB08 = 34;
		public const int LINEB09 = 35;
		public const int LINET01 = 36;
		public const int LINET02 = 37;
		public const int LINET03 = 38;
		public const int LINET04 = 39;
		public const int LINET05 = 40;
		public const int LINET06 = 41;
		public const int LINET07 = 42;
		public const int LINET08 = 43;
		public const int LINET09 = 44;
		/// <summary>
		/// MEMBERPOSn is 44 + n here, so MEMBERPOS6 is 50, which differs from the value
		/// AeSortieProbeMemberPos gives the same name.
		/// </summary>
		public const int MEMBERPOS1 = 45;
		public const int MEMBERPOS2 = 46;
		public const int MEMBERPOS3 = 47;
		public const int MEMBERPOS4 = 48;
		public const int MEMBERPOS5 = 49;
		public const int MEMBERPOS6 = 50;
		public const int WHITE1 = 51;

}
