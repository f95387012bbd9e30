using UnityEngine;

/// <summary>
/// Three arrow layers sit at 4 to 6 in this guide, which moves the text and every later layer up by
/// 3 compared with the plain tap guides; TAPGUIDE is 16 here, not 13.
/// </summary>
public class AeTapGuideBattleMainFlick {
	
		public const int BLACKB = 0;					// 下黒帯
		public const int BLACKT = 1;					// 上黒帯
		public const int BLACKR = 2;					// 右黒帯
		public const int BLACKL = 3;					// 左黒帯
		public const int TAPGUIDEARROW3 = 4;			// タップガイド矢印
		public const int TAPGUIDEARROW2 = 5;			// タップガイド矢印
		public const int TAPGUIDEARROW1 = 6;			// タップガイド矢印
		public const int TAPGUIDEFONT = 7;				// テキストタップガイド
		public const int TAPGUIDEFRAME8 = 8;			// タップガイド８
		public const int TAPGUIDEFRAME7 = 9;			// タップガイド７
		public const int TAPGUIDEFRAME6 = 10;			// タップガイド６
		public const int TAPGUIDEFRAME5 = 11;			// タップガイド５
		public const int TAPGUIDEFRAME4 = 12;			// タップガイド４
		public const int TAPGUIDEFRAME3 = 13;			// タップガイド３
		public const int TAPGUIDEFRAME2 = 14;			// タップガイド２
		public const int TAPGUIDEFRAME1 = 15;			// タップガイド１
		public const int TAPGUIDE = 16;					// タップガイド
		
}
