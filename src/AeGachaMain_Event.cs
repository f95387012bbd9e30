using UnityEngine;

public class AeGachaMain_Event{
	/// <summary>
	/// Layer indices for the event gacha main screen. Four tab windows, tabs and name windows run 4
	/// down to 1.
	/// </summary>
	public const int		CIRCLE1						= 0;	// [背景[サークル大]
	public const int		CIRCLE2						= 1;	// [背景[サークル小]
	public const int		GRADATION					= 2;	// [背景[グラデーション]]
	public const int		TABWIN4						= 3;	// 2D窓[タブ窓4]
	public const int		TABWIN3						= 4;	// 2D窓[タブ窓3]
	public const int		TABWIN2						= 5;	// 2D窓[タブ窓2]
	public const int		TABWIN1						= 6;	// 2D窓[タブ窓1]
	public const int		MAINBASE					= 7;	// 基本枠
	/// <summary>
	/// Each frame group, S, C and B, has four layers numbered 4 to 1.
	/// </summary>
	public const int		MAINBASES4					= 8;	// 基本枠[S]
	public const int		MAINBASES3					= 9;	// 基本枠[S]
	public const int		MAINBASES2					= 10;	// 基本枠[S]
	public const int		MAINBASES1					= 11;	// 基本枠[S]
	public const int		MAINBASEC4					= 12;	// 基本枠[C]
	public const int		MAINBASEC3					= 13;	// 基本枠[C]
	public const int		MAINBASEC2					= 14;	// 基本枠[C]
	public const int		MAINBASEC1					= 15;	// 基本枠[C]
	public const int		MAINBASEB4					= 16;	// 基本枠[B]
	public const int		MAINBASEB3					= 17;	// 基本枠[B]
	public const int		MAINBASEB2					= 18;	// 基本枠[B]
	public const int		MAINBASEB1					= 19;	// 基本枠[B]
	public const int		MAINPRODUCT					= 20;	// [ガチャ商品メイン用]
	public const int		TIKETWIN4					= 21;	// チケット窓[4]
	public const int		TIKETWIN3					= 22;	// チケット窓[3]
	public const int		TIKETWIN2					= 23;	// チケット窓[2]
	public const int		TIKETWIN1					= 24;	// チケット窓[1]
	public const int		TICKET						= 25;	// アイコン[チケット]
	public const int		MYTICKETICON				= 26;	// アイコン[所持チケット]
	/// <summary>
	/// The three gacha buttons use six layers each, in button 3, 2, 1 order. Button n starts at 27
	/// + 6 × (3 - n), so button 1 starts at 39.
	/// </summary>
	public const int		GACHABTN3					= 27;	// ボタンパーツ[ガチャボタン3]
	public const int		GACHABTNFONT3				= 28;	// テキスト[ガチャボタン3]
	public const int		GACHABTNG3					= 29;	// ボタンパーツ[ガチャボタン3[G]]
	public const int		BTNOBI3						= 30;	// 帯[3]
	public const int		GACHANUM3					= 31;	// 数字[フォント]
	public const int		STARICON3					= 32;	// アイコン[スター]
	public const int		GACHABTN2					= 33;	// ボタンパーツ[ガチャボタン2]
	public const int		GACHABTNFONT2				= 34;	// テキスト[ガチャボタン2]
	public const int		GACHABTNG2					= 35;	// ボタンパーツ[ガチャボタン2[G]]
	public const int		BTNOBI2						= 36;	// 帯[2]
	public const int		GACHANUM2					= 37;	// 数字[フォント]
	public const int		STARICON2					= 38;	// アイコン[スター]
	public const int		GACHABTN1					= 39;	// ボタンパーツ[ガチャボタン1]
	public const int		GACHABTNFONT1				= 40;	// テキスト[ガチャボタン1]
	public const int		GACHABTNG1					= 41;	// ボタンパーツ[ガチャボタン1[G]]
	public const int		BTNOBI1						= 42;	// 帯[1]
	public const int		GACHANUM1					= 43;	// 数字[フォント]
	public const int		STARICON1					= 44;	// アイコン[スター]
	/// <summary>
	/// REMAINDERFRAME2 and 1 are the off-state and on-state versions of the same counter frame.
	/// </summary>
	public const int		REMAINDERFRAME2				= 45;	// 2D窓[残量パーツ[表示ON[OFF時]]]
	public const int		REMAINDERFRAME1				= 46;	// 2D窓[残量パーツ[表示ON[ON時]]]
	public const int		REMINDERTEXT				= 47;	// テキスト[残り]
	public const int		RESETBTN					= 48;	// ボタンパーツ[リセットボタン]
	public const int		BOXINFOBTN					= 49;	// ボタンパーツ[アイテム説明ボタン[左]
	public const int		GACHABTN					= 50;	// [ガチャへ]
	public const int		EVENTTOPBTN					= 51;	// [イベントトップへ]
	public const int		HELPBTN						= 52;	// [ヘルプ]
	public const int		TAB4						= 53;	// ボタンパーツ[タブ背景4]
	public const int		TAB3						= 54;	// ボタンパーツ[タブ背景3]
	public const int		TAB2						= 55;	// ボタンパーツ[タブ背景2]
	public const int		TAB1						= 56;	// ボタンパーツ[タブ背景1]
	public const int		GACHANAME4					= 57;	// 背景[ガチャ名窓4]
	public const int		GACHANAME3					= 58;	// 背景[ガチャ名窓3]
	public const int		GACHANAME2					= 59;	// 背景[ガチャ名窓2]
	public const int		GACHANAME1					= 60;	// 背景[ガチャ名窓1]
}
