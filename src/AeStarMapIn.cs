/// <summary>
/// Two numberings from 0: IN, LOOP and OUT at 0 to 2, and BLACK2 through FLASH03 at 0 to 14. FLOW05
/// to FLOW01 count down, so FLOWnn is 6 - nn.
/// </summary>
public class AeStarMapIn

{
		public const int IN = 0;
		public const int LOOP = 1;
		public const int OUT = 2;
		public const int BLACK2 = 0;
		public const int FLOW05 = 1;
		public const int FLOW04 = 2;
		public const int FLOW03 = 3;
		public const int FLOW02 = 4;
		public const int FLOW01 = 5;
		public const int BLURLIGHT = 6;
		public const int FLASH01_1 = 7;
		public const int FLASH01_2 = 8;
		public const int COLORCIRCLE_1 = 9;
		public const int COLORCIRCLE_2 = 10;
		public const int LINE = 11;
		public const int BLACK = 12;
		public const int FLASH02 = 13;
		public const int FLASH03 = 14;

}
