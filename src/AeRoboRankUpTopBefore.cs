/*
 * Numbers 46 parts, 0 to 45, of the screen before rank-up: a material window with six slots,
 * credits, rank-up and hint parts, and a base-select button group. Many names match
 * AeRoboRankUpTopAfter but carry other values; MATERIALWIN1, for example, is 0 here and 2 there.
 * Indexes from one class therefore do not fit the other.
 */
using UnityEngine;

public class AeRoboRankUpTopBefore{
	public const int		MATERIALWIN1				= 0;	// 背景[素材ステータス窓]
	/// <summary>
	/// Slot parts count down in blocks of six: ITEMICONFRAMEn is 7 - n, SLASHMARKn is 13 - n,
	/// NEED_NUMn is 19 - n and POSSESS_NUMn is 25 - n, so slot 1 uses 6, 12, 18 and 24. This class
	/// has no per-slot icons and no POSSESS_NUMR parts.
	/// </summary>
	public const int		ITEMICONFRAME6				= 1;	// 素材窓[プラグ素体6]
	public const int		ITEMICONFRAME5				= 2;	// 素材窓[プラグ素体5]
	public const int		ITEMICONFRAME4				= 3;	// 素材窓[プラグ素体4]
	public const int		ITEMICONFRAME3				= 4;	// 素材窓[プラグ素体3]
	public const int		ITEMICONFRAME2				= 5;	// 素材窓[プラグ素体2]
	public const int		ITEMICONFRAME1				= 6;	// 素材窓[プラグ素体1]
	public const int		SLASHMARK6					= 7;	// /[6]
	public const int		SLASHMARK5					= 8;	// /[5]
	public const int		SLASHMARK4					= 9;	// /[4]
	public const int		SLASHMARK3					= 10;	// /[3]
	public const int		SLASHMARK2					= 11;	// /[2]
	public const int		SLASHMARK1					= 12;	// /[1]
	public const int		NEED_NUM6					= 13;	// 数字[フォント]
	public const int		NEED_NUM5					= 14;	// 数字[フォント]
	public const int		NEED_NUM4					= 15;	// 数字[フォント]
	public const int		NEED_NUM3					= 16;	// 数字[フォント]
	public const int		NEED_NUM2					= 17;	// 数字[フォント]
	public const int		NEED_NUM1					= 18;	// 数字[フォント]
	public const int		POSSESS_NUM6				= 19;	// 数字[フォント]
	public const int		POSSESS_NUM5				= 20;	// 数字[フォント]
	public const int		POSSESS_NUM4				= 21;	// 数字[フォント]
	public const int		POSSESS_NUM3				= 22;	// 数字[フォント]
	public const int		POSSESS_NUM2				= 23;	// 数字[フォント]
	public const int		POSSESS_NUM1				= 24;	// 数字[フォント]
	public const int		ITEMTEXT					= 25;	// ボット名[テキスト]
	public const int		CREDITSNUMBER				= 26;	// 数字[フォント]
	public const int		CREDITSICON					= 27;	// アイコン[CREDITS小]
	public const int		CREDITSTEXT					= 28;	// テキスト[CREDITS]
	/// <summary>
	/// No RANKUPBTN part follows the button text at 32, so the hint parts begin right after it, at
	/// 33.
	/// </summary>
	public const int		RANKUPBTN3					= 29;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTN2					= 30;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTN1					= 31;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTNFONT				= 32;	// 文字切り替えフォント[強化実行ボタン[戻]
	public const int		HINT6						= 33;	// ヒント[戻]
	public const int		HINT5						= 34;	// ヒント[戻]
	public const int		HINT4						= 35;	// ヒント[戻]
	public const int		HINTFONT2					= 36;	// 文字切り替えフォント[右]
	public const int		HINT3						= 37;	// ヒント[戻]
	public const int		HINT2						= 38;	// ヒント[戻]
	public const int		HINT1						= 39;	// ヒント[戻]
	public const int		HINTFONT					= 40;	// 文字切り替えフォント[右]
	/// <summary>
	/// BASESELECTBTN04 to BASESELECTBTN01 count down from 41 to 44, and BASESELECTBTN at 45 is the
	/// last index.
	/// </summary>
	public const int		BASESELECTBTN04				= 41;	// 基地選択ボタン[機体側]
	public const int		BASESELECTBTN03				= 42;	// [台地基地選択ボタン[機体側]
	public const int		BASESELECTBTN02				= 43;	// [台地基地選択ボタン[機体側]
	public const int		BASESELECTBTN01				= 44;	// [台地基地選択ボタン[機体側]
	public const int		BASESELECTBTN				= 45;	// ボタンパーツ[基地選択ボタン[機体側]
}
