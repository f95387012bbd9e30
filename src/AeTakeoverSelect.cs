/*
 * Gives names to twenty elements, valued 0 to 19 with no gaps. They are a base, a button and its
 * text, and six pieces each for a Google Play panel and an inheritance-code panel. Both panels'
 * texts and buttons follow, then a decorative text.
 */
using UnityEngine;

public class AeTakeoverSelect {

		public const int BASE = 0;						// ベース
		public const int BUTTON1 = 1;					// ボタン
		public const int BTNFONT1 = 2;					// ボタンのテキスト
		/// <summary>
		/// Both panels list their pieces in the same BC, BL, BR, TC, TL, TR order. Each inheritance
		/// piece is therefore its Google Play piece plus 6, so 3 becomes 9.
		/// </summary>
		public const int GOOGLEPLAYBASEBC = 3;			// googlePlayベース
		public const int GOOGLEPLAYBASEBL = 4;			// googlePlayベース
		public const int GOOGLEPLAYBASEBR = 5;			// googlePlayベース
		public const int GOOGLEPLAYBASETC = 6;			// googlePlayベース
		public const int GOOGLEPLAYBASETL = 7;			// googlePlayベース
		public const int GOOGLEPLAYBASETR = 8;			// googlePlayベース
		public const int INHERITANCEBASEBC = 9;			// 引き継ぎコードベース
		public const int INHERITANCEBASEBL = 10;		// 引き継ぎコードベース
		public const int INHERITANCEBASEBR = 11;		// 引き継ぎコードベース
		public const int INHERITANCEBASETC = 12;		// 引き継ぎコードベース
		public const int INHERITANCEBASETL = 13;		// 引き継ぎコードベース
		public const int INHERITANCEBASETR = 14;		// 引き継ぎコードベース
		public const int GOOGLEPLAYTEXT = 15;			// googlePlayベースのテキスト
		public const int INHERITANCETEXT = 16;			// 引き継ぎコードベースのテキスト
		public const int GOOGLEPLAYBTN = 17;			// googlePlayボタン
		public const int INHERITANCEBTN = 18;			// 引き継ぎコードボタン
		public const int FONT = 19;						// 装飾テキスト

}
