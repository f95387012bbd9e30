/*
 * Numbers nine result-screen parts, 0 to 8: a black frame, lower and upper frames, the OK button,
 * two result bases with their text, an icon list area and a scroll bar.
 */
using UnityEngine;

public class AeGachaResult_Event{
	public const int		FRAMEBLACK					= 0;	// フレーム[黒]
	public const int		FRAMEB						= 1;	// 台地[フレーム[下]
	public const int		FRAMEU						= 2;	// 台地[フレーム[上]
	public const int		OKBTN						= 3;	// ボタンパーツ[OKボタン[共通黒]]
	public const int		RESULTFBASE1				= 4;	// 台地[結果枠]
	public const int		RESULTFBASE2				= 5;	// 台地[結果枠]
	public const int		RESULTFONT1					= 6;	// テキスト[結果枠]
	public const int		LISTAREA					= 7;	// アイコンリスト表示
	public const int		SCROLLBAR					= 8;	// スクロールバー[共通]
}
