using UnityEngine;

public class AeGachaMain_StarBadge{
	/// <summary>
	/// Layer indices for the star-badge gacha screen.
	/// </summary>
	public const int		CIRCLE1						= 0;	// [背景[サークル大]
	public const int		CIRCLE2						= 1;	// [背景[サークル小]
	public const int		GRADATION					= 2;	// [背景[グラデーション]]
	public const int		TABWIN4						= 3;	// 2D窓[タブ窓4]
	public const int		TABWIN3						= 4;	// 2D窓[タブ窓3]
	public const int		TABWIN2						= 5;	// 2D窓[タブ窓2]
	public const int		TABWIN1						= 6;	// 2D窓[タブ窓1]
	public const int		MAINBASE					= 7;	// 基本枠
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
	public const int		GACHADETAILBTN				= 21;	// ボタンパーツ[ガチャ説明ボタン]
	public const int		ITEMBUYBTN					= 22;	// ボタンパーツ[アイテム購入ボタン]
	/// <summary>
	/// Four purchase buttons use 11 layers each, in button 4, 3, 2, 1 order. Button n starts at 23
	/// + 11 × (4 - n), so button 1 starts at 56.
	/// </summary>
	public const int		BTN4OWNWIN					= 23;	// アイテム所持数[窓]
	public const int		BTN4OWNNUM					= 24;	// 数字[所持数]
	public const int		BTN4OWNICON					= 25;	// アイコン[所持数]
	public const int		BTN4						= 26;	// ボタンパーツ[ボタン4]
	public const int		BTN4FONT					= 27;	// テキスト[ボタン4]
	public const int		BTN4ICON					= 28;	// アイコン[ボタン4]
	public const int		BTN4COSTOBI					= 29;	// 値段 小
	public const int		BTN4COSTNUM					= 30;	// 数字[値段]
	public const int		BTN4COSTICON				= 31;	// アイコン[値段]
	public const int		BTN4PRIVILEGE				= 32;	// [特典]
	public const int		BTN4BONUS					= 33;	// ボーナスポイント小
	public const int		BTN3OWNWIN					= 34;	// アイテム所持数[窓]
	public const int		BTN3OWNNUM					= 35;	// 数字[所持数]
	public const int		BTN3OWNICON					= 36;	// アイコン[所持数]
	public const int		BTN3						= 37;	// ボタンパーツ[ボタン3]
	public const int		BTN3FONT					= 38;	// テキスト[ボタン3]
	public const int		BTN3ICON					= 39;	// アイコン[ボタン3]
	public const int		BTN3COSTOBI					= 40;	// 値段 小
	public const int		BTN3COSTNUM					= 41;	// 数字[値段]
	public const int		BTN3COSTICON				= 42;	// アイコン[値段]
	public const int		BTN3PRIVILEGE				= 43;	// [特典]
	public const int		BTN3BONUS					= 44;	// ボーナスポイント小
	public const int		BTN2OWNWIN					= 45;	// アイテム所持数[窓]
	public const int		BTN2OWNNUM					= 46;	// 数字[所持数]
	public const int		BTN2OWNICON					= 47;	// アイコン[所持数]
	public const int		BTN2						= 48;	// ボタンパーツ[ボタン2]
	public const int		BTN2FONT					= 49;	// テキスト[ボタン2]
	public const int		BTN2ICON					= 50;	// アイコン[ボタン2]
	public const int		BTN2COSTOBI					= 51;	// 値段 小
	public const int		BTN2COSTNUM					= 52;	// 数字[値段]
	public const int		BTN2COSTICON				= 53;	// アイコン[値段]
	public const int		BTN2PRIVILEGE				= 54;	// [特典]
	public const int		BTN2BONUS					= 55;	// ボーナスポイント小
	public const int		BTN1OWNWIN					= 56;	// アイテム所持数[窓]
	public const int		BTN1OWNNUM					= 57;	// 数字[所持数]
	public const int		BTN1OWNICON					= 58;	// アイコン[所持数]
	public const int		BTN1						= 59;	// ボタンパーツ[ボタン1]
	public const int		BTN1FONT					= 60;	// テキスト[ボタン1]
	public const int		BTN1ICON					= 61;	// アイコン[ボタン1]
	public const int		BTN1COSTOBI					= 62;	// 値段 小
	public const int		BTN1COSTNUM					= 63;	// 数字[値段]
	public const int		BTN1COSTICON				= 64;	// アイコン[値段]
	public const int		BTN1PRIVILEGE				= 65;	// [特典]
	public const int		BTN1BONUS					= 66;	// ボーナスポイント小
	/// <summary>
	/// Count-limit and limit-info layers come after the buttons and before the tabs.
	/// </summary>
	public const int		LIMITARROW					= 67;	// [回数制限]
	public const int		LIMITNUM					= 68;	// 数字[回数制限]
	public const int		LIMITICON					= 69;	// アイコン[回数制限]
	public const int		LIMITINFO					= 70;	// 背景[制限情報]
	public const int		LIMITINFOICON				= 71;	// アイコン[制限情報]
	public const int		LIMITINFOTEXT				= 72;	// テキスト[制限情報]
	public const int		LIMITINFO2					= 73;	// 背景[制限情報2]
	public const int		TAB4						= 74;	// ボタンパーツ[タブ背景4]
	public const int		TAB3						= 75;	// ボタンパーツ[タブ背景3]
	public const int		TAB2						= 76;	// ボタンパーツ[タブ背景2]
	public const int		TAB1						= 77;	// ボタンパーツ[タブ背景1]
	public const int		GACHANAME4					= 78;	// 背景[ガチャ名窓4]
	public const int		GACHANAME3					= 79;	// 背景[ガチャ名窓3]
	public const int		GACHANAME2					= 80;	// 背景[ガチャ名窓2]
	public const int		GACHANAME1					= 81;	// 背景[ガチャ名窓1]
	public const int		TIMELIMIT					= 82;	// テキスト[ガチャ期限]
}
