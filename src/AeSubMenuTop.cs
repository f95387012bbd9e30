using UnityEngine;

/// <summary>
/// Layer indices for the sub-menu top screen, 0 to 94. The title comes first here, while the play
/// log top puts it after the window frame, so the same names do not give the same indices across
/// screens.
/// </summary>
public class AeSubMenuTop{

	public const int TITLEBASE = 0;					// タイトルベース
	public const int TITLE = 1;						// テキストタイトル
	public const int BASEWINB = 2;					// ベースウィンド下
	public const int BASEWINBL = 3;					// ベースウィンド左下
	public const int BASEWINL = 4;					// ベースウィンド左
	public const int BASEWINTL = 5;					// ベースウィンド左上
	public const int BASEWINC = 6;					// ベースウィンドうら
	public const int BASEWINBR = 7;					// ベースウィンド右下
	public const int BASEWINR = 8;					// ベースウィンド右
	public const int BASEWINTR = 9;					// ベースウィンド右上
	public const int BASEWINT = 10;					// ベースウィンド上
	public const int BASECOLOR = 11;				// ベースカラー
	public const int BASEPATTERN1_4 = 12;			// ベースパターン1_4
	public const int BASEPATTERN1_3 = 13;			// ベースパターン1_3
	public const int BASEPATTERN1_2 = 14;			// ベースパターン1_2
	public const int BASEPATTERN1_1 = 15;			// ベースパターン1_1
	/// <summary>
	/// Shadow pieces come in left, center and right triples from 5 down to 1, so shadow n starts at
	/// index 16 + 3 × (5 − n); for example shadow 2 starts at 25.
	/// </summary>
	public const int SHADOWBASE5L = 16;				// ベース影5L
	public const int SHADOWBASE5C = 17;				// ベース影5C
	public const int SHADOWBASE5R = 18;				// ベース影5R
	public const int SHADOWBASE4L = 19;				// ベース影4L
	public const int SHADOWBASE4C = 20;				// ベース影4C
	public const int SHADOWBASE4R = 21;				// ベース影4R
	public const int SHADOWBASE3L = 22;				// ベース影3L
	public const int SHADOWBASE3C = 23;				// ベース影3C
	public const int SHADOWBASE3R = 24;				// ベース影3R
	public const int SHADOWBASE2L = 25;				// ベース影2L
	public const int SHADOWBASE2C = 26;				// ベース影2C
	public const int SHADOWBASE2R = 27;				// ベース影2R
	public const int SHADOWBASE1L = 28;				// ベース影1L
	public const int SHADOWBASE1C = 29;				// ベース影1C
	public const int SHADOWBASE1R = 30;				// ベース影1R
	public const int DECOFRAMER = 31;				// 座標の右側装飾枠
	public const int DECOFRAMEC = 32;				// 座標の上部装飾枠
	public const int DECOFRAMEL = 33;				// 座標の左側装飾枠
	public const int LINE12 = 34;					// 枠線12
	public const int LINE11 = 35;					// 枠線11
	public const int LINE10 = 36;					// 枠線10
	public const int LINE9 = 37;					// 枠線9
	public const int LINE8 = 38;					// 枠線8
	public const int LINE7 = 39;					// 枠線7
	public const int LINE6 = 40;					// 枠線6
	public const int LINE5 = 41;					// 枠線5
	public const int LINE4 = 42;					// 枠線4
	public const int LINE3 = 43;					// 枠線3
	public const int LINE2 = 44;					// 枠線2
	public const int LINE1 = 45;					// 枠線1
	/// <summary>
	/// DECOFONT7 to DECOFONT0 and BTNFONT7 to BTNFONT0 share the same comment text, so only the
	/// number tells them apart.
	/// </summary>
	public const int DECOFONT7 = 46;				// 装飾文字
	public const int DECOFONT6 = 47;				// 装飾文字
	public const int DECOFONT5 = 48;				// 装飾文字
	public const int DECOFONT4 = 49;				// 装飾文字
	public const int DECOFONT3 = 50;				// 装飾文字
	public const int DECOFONT2 = 51;				// 装飾文字
	public const int DECOFONT1 = 52;				// 装飾文字
	public const int DECOFONT0 = 53;				// 装飾文字
	/// <summary>
	/// Base backgrounds run in left, center and right triples, one per menu button, in the same
	/// order as the buttons at 87 to 94.
	/// </summary>
	public const int OTHERBASEL = 54;				// その他ベース背景左
	public const int OTHERBASEC = 55;				// その他ベース背景中央
	public const int OTHERBASER = 56;				// その他ベース背景右
	public const int DATEBACKUPBASEL = 57;			// データバックアップベース背景左
	public const int DATEBACKUPBASEC = 58;			// データバックアップベース背景中央
	public const int DATEBACKUPBASER = 59;			// データバックアップベース背景右
	public const int OPTIONBASEL = 60;				// オプションベース背景左
	public const int OPTIONBASEC = 61;				// オプションベース背景中央
	public const int OPTIONBASER = 62;				// オプションベース背景右
	public const int DICTIONARYBASEL = 63;			// 辞書ベース背景左
	public const int DICTIONARYBASEC = 64;			// 辞書ベース背景中央
	public const int DICTIONARYBASER = 65;			// 辞書ベース背景右
	public const int FRIENDBASEL = 66;				// フレンドベース背景左
	public const int FRIENDBASEC = 67;				// フレンドベース背景中央
	public const int FRIENDBASER = 68;				// フレンドベース背景右
	public const int PLAYLOGBASEL = 69;				// プレイログベース背景左
	public const int PLAYLOGBASEC = 70;				// プレイログベース背景中央
	public const int PLAYLOGBASER = 71;				// プレイログベース背景右
	public const int ITEMSHOPBASEL = 72;			// アイテムショップベース背景左
	public const int ITEMSHOPBASEC = 73;			// アイテムショップベース背景中央
	public const int ITEMSHOPBASER = 74;			// アイテムショップベース背景右
	public const int STARBADGESHOPBASEL = 75;		// 星章ショップのベース背景左
	public const int STARBADGESHOPBASEC = 76;		// 星章ショップのベース背景中央
	public const int STARBADGESHOPBASER = 77;		// 星章ショップのベース背景右
	public const int BTNFONT7 = 78;					// ボタンフォント
	public const int BTNFONT6 = 79;					// ボタンフォント
	public const int BTNFONT5 = 80;					// ボタンフォント
	public const int BTNFONT4 = 81;					// ボタンフォント
	public const int BTNFONT3 = 82;					// ボタンフォント
	public const int BTNFONT2 = 83;					// ボタンフォント
	public const int BTNFONT1 = 84;					// ボタンフォント
	public const int BTNFONT0 = 85;					// ボタンフォント
	/// <summary>
	/// The exclamation mark sits just before the buttons, at index 86.
	/// </summary>
	public const int EXCLAMATIONMARK = 86;			// ビックリマーク
	public const int OTHERBTN = 87;					// その他ボタン
	public const int DATEBACKUPBTN = 88;			// データバックアップボタン
	public const int OPTIONBTN = 89;				// オプションボタン
	public const int DICTIONARYBTN = 90;			// 辞書ボタン
	public const int FRIENDBTN = 91;				// フレンドボタン
	public const int PLAYLOGBTN = 92;				// プレイログボタン
	public const int ITEMSHOPBTN = 93;				// アイテムショップボタン
	public const int STARBADGESHOPBTN = 94;			// 星章ショップボタン

}
