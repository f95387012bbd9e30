using UnityEngine;
 
/// <summary>
/// Layer indices for the play log top screen, 0 to 24; the window frame pieces come first so they
/// sit at the lowest indices.
/// </summary>
public class AePlaylogTop{
	public const int BASEWINB = 0;					// ベースウィンド下
	public const int BASEWINBL = 1;					// ベースウィンド左下
	public const int BASEWINL = 2;					// ベースウィンド左
	public const int BASEWINTL = 3;					// ベースウィンド左上
	public const int BASEWINC = 4;					// ベースウィンドうら
	public const int BASEWINBR = 5;					// ベースウィンド右下
	public const int BASEWINR = 6;					// ベースウィンド右
	public const int BASEWINTR = 7;					// ベースウィンド右上
	public const int BASEWINT = 8;					// ベースウィンド上
	public const int BASECOLOR = 9;					// ベースカラー
	public const int BASEPATTERN1_4 = 10;			// ベースパターン1_4
	public const int BASEPATTERN1_3 = 11;			// ベースパターン1_3
	public const int BASEPATTERN1_2 = 12;			// ベースパターン1_2
	public const int BASEPATTERN1_1 = 13;			// ベースパターン1_1
	public const int TITLEBASE = 14;				// タイトルベース
	public const int TITLE = 15;					// タイトル
	public const int HINTFONT = 16;					// 説明文
	public const int HINTLINE5 = 17;				// 枠線5
	public const int HINTLINE4 = 18;				// 枠線4
	public const int HINTLINE3 = 19;				// 枠線3
	public const int HINTLINE2 = 20;				// 枠線2
	public const int HINTLINE1 = 21;				// 枠線1
	public const int HINTTEXT = 22;					// テキスト説明文
	/// <summary>
	/// INFORMATION and SCROLLBAR are the last two layers, so adding a layer before them shifts
	/// both.
	/// </summary>
	public const int INFORMATION = 23;				// インフォメーション
	public const int SCROLLBAR = 24;				// スクロールバー
}
