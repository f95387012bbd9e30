using UnityEngine;

/// <summary>
/// Layer indices for the scrap base screen.
/// </summary>
public class AeScrapBase{
	public const int		SCRAPFRAME6					= 0;	// TUB1フレーム[6]
	public const int		SCRAPFRAME5					= 1;	// TUB1フレーム[5]
	public const int		SCRAPFRAME4					= 2;	// TUB1フレーム[4]
	public const int		SCRAPFRAME3					= 3;	// TUB1フレーム[3]
	public const int		SCRAPFRAME2					= 4;	// TUB1フレーム[2]
	public const int		SCRAPFRAME1					= 5;	// TUB1フレーム[1]
	/// <summary>
	/// The four material frames, the materials and the _PLUS entries all keep the same order:
	/// NANOMACHINE, GRAVITON, PHOTON, RAREMETAL. Each group is 4 apart in the material-to-_PLUS
	/// step, for example 21 to 25.
	/// </summary>
	public const int		FRAMENANOMACHINE			= 6;	// 金属枠[ナノ素
	public const int		FRAMEGRAVITON				= 7;	// 金属枠[グラビ素
	public const int		FRAMEPHOTON					= 8;	// 金属枠[フォト
	public const int		FRAMERAREMETAL				= 9;	// 金属枠[レアメ
	/// <summary>
	/// SCRAPFRAME7 and 8 come after the metal frames and are not next to frames 1 to 6.
	/// </summary>
	public const int		SCRAPFRAME7					= 10;	// TAB1フレーム[3]
	public const int		SCRAPFRAME8					= 11;	// TAB1フレーム[4]
	public const int		SCRAPFONT					= 12;	// テキストテキスト[ボット分解
	public const int		TUBLINE2_3					= 13;	// グラフライン[2_3
	public const int		TUBLINE2_2					= 14;	// グラフライン[2_2
	public const int		TUBLINE2_1					= 15;	// グラフライン[2_1
	public const int		TUBLINE1_4					= 16;	// 接続パーツ[1_4]
	public const int		TUBLINE1_3					= 17;	// 接続パーツ[1_3]
	public const int		TUBLINE1_2					= 18;	// 接続パーツ[1_2]
	public const int		TUBLINE1_1					= 19;	// 接続パーツ[1_1]
	public const int		BUTTONSCRAP					= 20;	// ボタンパーツ[ボット素分解]
	public const int		NANOMACHINE					= 21;	// ナノ素
	public const int		GRAVITON					= 22;	// グラビ素
	public const int		PHOTON						= 23;	// フォト
	public const int		RAREMETAL					= 24;	// レアメ
	public const int		NANOMACHINE_PLUS			= 25;	// ナノ素できるよ
	public const int		GRAVITON_PLUS				= 26;	// グラビ素できるよ
	public const int		PHOTON_PLUS					= 27;	// フォトできるよ
	public const int		RAREMETAL_PLUS				= 28;	// レアメできるよ
}
