/*
 * Gives names to four elements, 0 to 3: base, button, button text and text.
 */
using UnityEngine;

public class AeTakeoverCheckNG {
	
		public const int BASE = 0;						// ベース
		public const int BUTTON = 1;					// ボタン
		public const int BTNFONT = 2;					// ボタンのテキスト
		public const int FONT = 3;						// テキスト
		
}
