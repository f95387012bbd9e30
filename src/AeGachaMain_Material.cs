using UnityEngine;

public class AeGachaMain_Material{
	/// <summary>
	/// Layer indices for the material gacha screen. It has no tab windows, so its indices are 4
	/// lower than in the event screen.
	/// </summary>
	public const int		CIRCLE1						= 0;	// [背景[サークル大]
	public const int		CIRCLE2						= 1;	// [背景[サークル小]
	public const int		GRADATION					= 2;	// [背景[グラデーション]]
	public const int		MAINBASE					= 3;	// 基本枠
	public const int		MAINBASES4					= 4;	// 基本枠[S]
	public const int		MAINBASES3					= 5;	// 基本枠[S]
	public const int		MAINBASES2					= 6;	// 基本枠[S]
	public const int		MAINBASES1					= 7;	// 基本枠[S]
	public const int		MAINBASEC4					= 8;	// 基本枠[C]
	public const int		MAINBASEC3					= 9;	// 基本枠[C]
	public const int		MAINBASEC2					= 10;	// 基本枠[C]
	public const int		MAINBASEC1					= 11;	// 基本枠[C]
	public const int		MAINBASEB4					= 12;	// 基本枠[B]
	public const int		MAINBASEB3					= 13;	// 基本枠[B]
	public const int		MAINBASEB2					= 14;	// 基本枠[B]
	public const int		MAINBASEB1					= 15;	// 基本枠[B]
	public const int		MAINPRODUCT					= 16;	// [ガチャ商品メイン用]
	public const int		GACHADETAILBTN				= 17;	// ガチャ説明ボタン
	/// <summary>
	/// Two buttons, six layers each. Button 2 starts at 18 and button 1 at 24.
	/// </summary>
	public const int		GACHABTN2					= 18;	// ボタンパーツ[ガチャボタン2]
	public const int		GACHABTNFONT2				= 19;	// テキスト[ガチャボタン2]
	public const int		GACHABTNG2					= 20;	// ボタンパーツ[ガチャボタン2[G]]
	public const int		BTNOBI2						= 21;	// 帯[2]
	public const int		GACHANUM2					= 22;	// 数字[フォント]
	public const int		STARICON2					= 23;	// アイコン[スター]
	public const int		GACHABTN1					= 24;	// ボタンパーツ[ガチャボタン1]
	public const int		GACHABTNFONT1				= 25;	// テキスト[ガチャボタン1]
	public const int		GACHABTNG1					= 26;	// ボタンパーツ[ガチャボタン1[G]]
	public const int		BTNOBI1						= 27;	// 帯[1]
	public const int		GACHANUM1					= 28;	// 数字[フォント]
	public const int		STARICON1					= 29;	// アイコン[スター]
}
