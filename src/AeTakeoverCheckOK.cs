using UnityEngine;

/// <summary>
/// Layer indices for the takeover success check; each button comes before its text, with 2 before
/// 1.
/// </summary>
public class AeTakeoverCheckOK {
	
		public const int BASE = 0;						// ベース
		public const int BUTTON2 = 1;					// ボタン
		public const int BUTTON1 = 2;					// ボタン
		public const int BTNFONT2 = 3;					// ボタンのテキスト
		public const int BTNFONT1 = 4;					// ボタンのテキスト
		public const int STARBADGE = 5;					// 星章ベース
		public const int FONT4 = 6;						// 星章
		/// <summary>
		/// USERLEVEL and USERNAME share a comment, so only the name tells them apart.
		/// </summary>
		public const int USERLEVEL = 7;					// テキスト装飾
		public const int FONT3 = 8;						// テキスト保安官レベル
		public const int USERNAME = 9;					// テキスト装飾
		public const int FONT2 = 10;					// テキスト名前
		public const int FONT1 = 11;					// テキスト本文
		
}
