/*
 * Numbers 15 star badge result parts, 0 to 14: the OK button, two result frames, the result text,
 * ten badge cells and a closing result text.
 */
using UnityEngine;

public class AeGachaResult_StarBadge{
	public const int		OKBTN						= 0;	// ボタンパーツ[OKボタン[共通黒]]
	public const int		RESULTFBASE1				= 1;	// 台地[結果枠]
	public const int		RESULTFBASE2				= 2;	// 台地[結果枠]
	public const int		RESULTFONT1					= 3;	// テキスト[結果枠]
	/// <summary>
	/// The cells run in reverse, with CELL10 at 4 and CELL01 at 13, so cell n sits at 14 - n; for
	/// example, CELL05 is 9.
	/// </summary>
	public const int		CELL10						= 4;	// アイコン[星バッジ用]
	public const int		CELL09						= 5;	// アイコン[星バッジ用]
	public const int		CELL08						= 6;	// アイコン[星バッジ用]
	public const int		CELL07						= 7;	// アイコン[星バッジ用]
	public const int		CELL06						= 8;	// アイコン[星バッジ用]
	public const int		CELL05						= 9;	// アイコン[星バッジ用]
	public const int		CELL04						= 10;	// アイコン[星バッジ用]
	public const int		CELL03						= 11;	// アイコン[星バッジ用]
	public const int		CELL02						= 12;	// アイコン[星バッジ用]
	public const int		CELL01						= 13;	// アイコン[星バッジ用]
	public const int		RESULTTEXT					= 14;	// 星バッジ画面結果テキスト
}
