/*
 * Gives names to 52 elements of a two-button system window, valued 0 through 51 with no gaps. They
 * cover gate, frame, decoration and lower-frame parts, two further frame sets, the reject and
 * accept texts, the main text and both button images. The class holds only constants.
 */
using UnityEngine;

public class AeSysWindow_01{
	
		/// <summary>
		/// The base window fills 0 to 24 and matches AeSysWindow_02 entry for entry, so any value
		/// below 25 names the same part in both classes.
		/// </summary>
		public const int SW06_1 = 0;					// （システムウィンドウ用のゲートブルー　副）
		public const int SW01_1 = 1;					// （システムウィンドウ用の枠1）
		public const int SW01_2 = 2;					// （システムウィンドウ用の枠2）
		public const int SW01_3 = 3;					// （システムウィンドウ用の枠3）
		public const int SW01_4 = 4;					// （システムウィンドウ用の枠4）
		public const int SW02_1 = 5;					// （システムウィンドウ用の装飾枠1）
		public const int SW02_2 = 6;					// （システムウィンドウ用の装飾枠2）
		public const int SW02_3 = 7;					// （システムウィンドウ用の装飾枠3）
		public const int SW02_4 = 8;					// （システムウィンドウ用の装飾枠4）
		/// <summary>
		/// A single top decoration at 9 sits between the four decorative frames ending at 8 and the
		/// ten lower decorative frames at 10 to 19.
		/// </summary>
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
		public const int SW06_2 = 24;					// （システムウィンドウ用のゲートブルー　主）
		/// <summary>
		/// Set 2 runs 25 to 35 and set 3 runs 36 to 46, with the same eleven-entry layout. Each
		/// set-3 entry is its set-2 counterpart plus 11, so SW03_2 at 33 becomes SW03_3 at 44.
		/// </summary>
		public const int SW01_2_1 = 25;					// （システムウィンドウ用2枠1）
		public const int SW01_2_2 = 26;					// （システムウィンドウ用2枠2）
		public const int SW01_2_3 = 27;					// （システムウィンドウ用2枠3）
		public const int SW01_2_4 = 28;					// （システムウィンドウ用2枠4）
		public const int SW02_2_1 = 29;					// （システムウィンドウ用2装飾枠1）
		public const int SW02_2_2 = 30;					// （システムウィンドウ用2装飾枠2）
		public const int SW02_2_3 = 31;					// （システムウィンドウ用2装飾枠3）
		public const int SW02_2_4 = 32;					// （システムウィンドウ用2装飾枠4）
		public const int SW03_2 = 33;					// （システムウィンドウ用2上部装飾1）
		public const int SW05_2_1 = 34;					// （システムウィンドウ用2下部装飾枠1）
		public const int SW05_2_2 = 35;					// （システムウィンドウ用2下部装飾枠2）
		public const int SW01_3_1 = 36;					// （システムウィンドウ用3枠1）
		public const int SW01_3_2 = 37;					// （システムウィンドウ用3枠2）
		public const int SW01_3_3 = 38;					// （システムウィンドウ用3枠3）
		public const int SW01_3_4 = 39;					// （システムウィンドウ用3枠4）
		public const int SW02_3_1 = 40;					// （システムウィンドウ用3装飾枠1）
		public const int SW02_3_2 = 41;					// （システムウィンドウ用3装飾枠2）
		public const int SW02_3_3 = 42;					// （システムウィンドウ用3装飾枠3）
		public const int SW02_3_4 = 43;					// （システムウィンドウ用3装飾枠4）
		public const int SW03_3 = 44;					// （システムウィンドウ用3上部装飾1）
		public const int SW05_3_1 = 45;					// （システムウィンドウ用3下部装飾枠1）
		public const int SW05_3_2 = 46;					// （システムウィンドウ用3下部装飾枠2）
		/// <summary>
		/// Texts come before button images, and in each pair the reject entry comes first: TEXTNO
		/// 47 precedes TEXTYES 48, and BUTTONNO 50 precedes BUTTONYES 51.
		/// </summary>
		public const int TEXTNO = 47;					// （拒否のテキスト）
		public const int TEXTYES = 48;					// （承認のテキスト）
		public const int MAINTEXT = 49;					// テキスト本文
		public const int BUTTONNO = 50;					// （拒否ボタン画像）
		public const int BUTTONYES = 51;				// （承認ボタン画像）
		
}
