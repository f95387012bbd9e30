using UnityEngine;

/// <summary>
/// Layer indices for the takeover confirm step; buttons 1 to 3 come before their texts, in the same
/// order.
/// </summary>
public class AeTakeoverConfirm {
	
		public const int BASE = 0;						// ベース
		public const int BUTTON1 = 1;					// ボタン
		public const int BUTTON2 = 2;					// ボタン
		public const int BUTTON3 = 3;					// ボタン
		public const int BTNFONT1 = 4;					// ボタンのテキスト
		public const int BTNFONT2 = 5;					// ボタンのテキスト
		public const int BTNFONT3 = 6;					// ボタンのテキスト
		public const int USERNAMEINPUT = 7;				// 入力した名前
		public const int USERNAME = 8;					// テキスト装飾
		public const int FONT = 9;						// 参加者の名前
		
}
