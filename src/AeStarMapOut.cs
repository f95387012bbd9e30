/// <summary>
/// Uses the same two numberings as AeStarMapIn but without FLOW01 and FLASH03, so every name from
/// BLURLIGHT on is one lower here; BLURLIGHT is 5 rather than 6.
/// </summary>
public class AeStarMapOut

{
		public const int IN = 0;
		public const int LOOP = 1;
		public const int OUT = 2;
		public const int BLACK2 = 0;
		public const int FLOW05 = 1;
		public const int FLOW04 = 2;
		public const int FLOW03 = 3;
		public const int FLOW02 = 4;
		public const int BLURLIGHT = 5;
		public const int FLASH01_1 = 6;
		public const int FLASH01_2 = 7;
		public const int COLORCIRCLE_1 = 8;
		public const int COLORCIRCLE_2 = 9;
		public const int LINE = 10;
		public const int BLACK = 11;
		public const int FLASH02 = 12;

}
