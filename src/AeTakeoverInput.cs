using UnityEngine;

/// <summary>
/// Layer indices for the code entry step; the buttons run 3 to 1 as the index rises.
/// </summary>
public class AeTakeoverInput {
	
		public const int BASE = 0;						// ベース
		public const int BUTTON3 = 1;					// ペーストボタン
		public const int BUTTON2 = 2;					// 入力削除
		public const int BUTTON1 = 3;					// 受け継ぎコードの使用
		public const int BTNFONT3 = 4;					// テキストペーストボタン
		public const int BTNFONT2 = 5;					// テキスト入力削除
		public const int BTNFONT1 = 6;					// テキスト受け継ぎコードの使用
		/// <summary>
		/// Each input field lists its box, its text, then its title.
		/// </summary>
		public const int PASSTEXTBOX = 7;				// 入力ボックス
		public const int PASS = 8;						// 入力ボックスのテキスト
		public const int PASSTITLETEXT = 9;				// テキスト
		public const int IDTEXTBOX = 10;				// 入力ボックス
		public const int ID = 11;						// 入力ボックスのテキスト
		public const int IDTITLETEXT = 12;				// テキスト
		public const int FONT = 13;						// 装飾テキスト
		
}
