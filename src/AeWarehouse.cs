using UnityEngine;

public class AeWarehouse{
	/// <summary>
	/// Layer indices for the warehouse window. NOTHING at 9 is the empty-list icon.
	/// </summary>
	public const int		WINDOWFRAME1				= 0;	// 背景[窓フレーム
	public const int		COUNTFRAME					= 1;	// 台地[数字外枠]
	public const int		COUNT						= 2;	// 数字[フォント]
	public const int		TITLEOBI2					= 3;	// 台地[空]
	public const int		TITLEOBI1					= 4;	// 台地[タイトル帯1]
	public const int		TITLEFONT					= 5;	// テキスト[アイテム倉
	public const int		WHTABPOS					= 6;	// ボタンパーツ[タブ
	public const int		WHICONLISTPOS				= 7;	// 台地[アイコンリスト]
	public const int		SCROLL						= 8;	// スクロールバー
	public const int		NOTHING						= 9;	// アイコン[なし]
}
