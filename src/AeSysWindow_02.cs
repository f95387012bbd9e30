/*
 * Gives names to 39 elements of a single-button system window, valued 0 through 38 with no gaps.
 * They cover the same base window parts as the two-button window, one frame set, then the OK text,
 * main text and OK button image.
 */
using UnityEngine;

public class AeSysWindow_02{
	
		public const int SW06_1 = 0;					// （システムウィンドウ用のゲートブルー　副）
		public const int SW01_1 = 1;					// （システムウィンドウ用の枠1）
		public const int SW01_2 = 2;					// （システムウィンドウ用の枠2）
		public const int SW01_3 = 3;					// （システムウィンドウ用の枠3）
		public const int SW01_4 = 4;					// （システムウィンドウ用の枠4）
		public const int SW02_1 = 5;					// （システムウィンドウ用の装飾枠1）
		public const int SW02_2 = 6;					// （システムウィンドウ用の装飾枠2）
		public const int SW02_3 = 7;					// （システムウィンドウ用の装飾枠3）
		public const int SW02_4 = 8;					// （システムウィンドウ用の装飾枠4）
		public const int SW03_1 = 9;					// （システムウィンドウ用の上部装飾1）
		public const int SW05_1 = 10;					// （システムウィンドウ用の下部装飾枠1）
		public const int SW05_2 = 11;					// （システムウィンドウ用の下部装飾枠2）
		public const int SW05_3 = 12;					// （システムウィンドウ用の下部装飾枠3）
		public const int SW05_4 = 13;					// （システムウィンドウ用の下部装飾枠4）
		public const int SW05_5 = 14;					// （システムウィンドウ用の下部装飾枠5）
		public const int SW05_6 = 15;					// （システムウィンドウ用の下部装飾枠6）
		public const int SW05_7 = 16;					// （システムウィンドウ用の下部装飾枠7）
		public const int SW05_8 = 17;					// （システムウィンドウ用の下部装飾枠8）
		public const int SW05_9 = 18;					// （システムウィンドウ用の下部装飾枠9）
		public const int SW05_10 = 19;					// （システムウィンドウ用の下部装飾枠10）
		public const int SW04_1 = 20;					// （システムウィンドウ用の下枠1）
		public const int SW04_2 = 21;					// （システムウィンドウ用の下枠2）
		public const int SW04_3 = 22;					// （システムウィンドウ用の下枠3）
		public const int SW04_4 = 23;					// （システムウィンドウ用の下枠4）
		/// <summary>
		/// Up to 24 the values match AeSysWindow_01. From 25, one frame set replaces two and one
		/// button replaces two, so the last value is 38 rather than 51.
		/// </summary>
		public const int SW06_2 = 24;					// （システムウィンドウ用のゲートブルー　主）
		public const int SW01_4_1 = 25;					// （システムウィンドウ用4枠1）
		public const int SW01_4_2 = 26;					// （システムウィンドウ用4枠2）
		public const int SW01_4_3 = 27;					// （システムウィンドウ用4枠3）
		public const int SW01_4_4 = 28;					// （システムウィンドウ用4枠4）
		public const int SW02_4_1 = 29;					// （システムウィンドウ用4装飾枠1）
		public const int SW02_4_2 = 30;					// （システムウィンドウ用4装飾枠2）
		public const int SW02_4_3 = 31;					// （システムウィンドウ用4装飾枠3）
		public const int SW02_4_4 = 32;					// （システムウィンドウ用4装飾枠4）
		public const int SW03_4 = 33;					// （システムウィンドウ用4上部装飾1）
		public const int SW05_4_1 = 34;					// （システムウィンドウ用4下部装飾枠1）
		public const int SW05_4_2 = 35;					// （システムウィンドウ用4下部装飾枠2）
		/// <summary>
		/// The OK text at 36, main text at 37 and button image at 38 keep the texts-before-image
		/// order.
		/// </summary>
		public const int TEXTOK = 36;					// （OKのテキスト）
		public const int MAINTEXT = 37;					// テキスト本文
		public const int BUTTONOK = 38;					// （OKボタン画像）
		
}
