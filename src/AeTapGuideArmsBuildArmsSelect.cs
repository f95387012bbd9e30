using UnityEngine;

/// <summary>
/// Same 0 to 13 layout as the other plain tap guides, so the same screen code can serve all of
/// them.
/// </summary>
public class AeTapGuideArmsBuildArmsSelect {
	
		public const int BLACKB = 0;					// 下黒帯
		public const int BLACKT = 1;					// 上黒帯
		public const int BLACKR = 2;					// 右黒帯
		public const int BLACKL = 3;					// 左黒帯
		public const int TAPGUIDEFONT = 4;				// テキストタップガイド
		public const int TAPGUIDEFRAME8 = 5;			// タップガイド８
		public const int TAPGUIDEFRAME7 = 6;			// タップガイド７
		public const int TAPGUIDEFRAME6 = 7;			// タップガイド６
		public const int TAPGUIDEFRAME5 = 8;			// タップガイド５
		public const int TAPGUIDEFRAME4 = 9;			// タップガイド４
		public const int TAPGUIDEFRAME3 = 10;			// タップガイド３
		public const int TAPGUIDEFRAME2 = 11;			// タップガイド２
		public const int TAPGUIDEFRAME1 = 12;			// タップガイド１
		public const int TAPGUIDE = 13;					// タップガイド
		
}
