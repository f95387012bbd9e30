/*
 * Numbers 97 parts of the rank-up top screen, 0 to 96: a material window with six slots, credits,
 * rank-up and hint controls, status bars, level and rank readouts, and name texts. Within each
 * per-slot group the numbers count down, so slot 1 always holds the highest index of its group.
 */
using UnityEngine;

public class AeRoboRankUpTopAfter{
	public const int		GG							= 0;	// 背景[GG]
	public const int		TAPAREA						= 1;	// タップエリア
	public const int		MATERIALWIN1				= 2;	// 背景[素材ステータス窓]
	/// <summary>
	/// The six frames run 3 to 8 in reverse, so ITEMICONFRAMEn is 9 - n; for example,
	/// ITEMICONFRAME2 is 7.
	/// </summary>
	public const int		ITEMICONFRAME6				= 3;	// 素材窓[プラグ素体6]
	public const int		ITEMICONFRAME5				= 4;	// 素材窓[プラグ素体5]
	public const int		ITEMICONFRAME4				= 5;	// 素材窓[プラグ素体4]
	public const int		ITEMICONFRAME3				= 6;	// 素材窓[プラグ素体3]
	public const int		ITEMICONFRAME2				= 7;	// 素材窓[プラグ素体2]
	public const int		ITEMICONFRAME1				= 8;	// 素材窓[プラグ素体1]
	/// <summary>
	/// Each icon is six past its frame, so ITEMICONn is 15 - n; for example, ITEMICON1 is 14 and
	/// ITEMICONFRAME1 is 8.
	/// </summary>
	public const int		ITEMICON6					= 9;	// 素材アイコン[プラグ素体6]
	public const int		ITEMICON5					= 10;	// 素材アイコン[プラグ素体5]
	public const int		ITEMICON4					= 11;	// 素材アイコン[プラグ素体4]
	public const int		ITEMICON3					= 12;	// 素材アイコン[プラグ素体3]
	public const int		ITEMICON2					= 13;	// 素材アイコン[プラグ素体2]
	public const int		ITEMICON1					= 14;	// 素材アイコン[プラグ素体1]
	/// <summary>
	/// The slash marks keep the same countdown, so SLASHMARKn is 21 - n.
	/// </summary>
	public const int		SLASHMARK6					= 15;	// /[6]
	public const int		SLASHMARK5					= 16;	// /[5]
	public const int		SLASHMARK4					= 17;	// /[4]
	public const int		SLASHMARK3					= 18;	// /[3]
	public const int		SLASHMARK2					= 19;	// /[2]
	public const int		SLASHMARK1					= 20;	// /[1]
	/// <summary>
	/// NEED_NUMn is 27 - n, continuing the blocks of six.
	/// </summary>
	public const int		NEED_NUM6					= 21;	// 数字[フォント]
	public const int		NEED_NUM5					= 22;	// 数字[フォント]
	public const int		NEED_NUM4					= 23;	// 数字[フォント]
	public const int		NEED_NUM3					= 24;	// 数字[フォント]
	public const int		NEED_NUM2					= 25;	// 数字[フォント]
	public const int		NEED_NUM1					= 26;	// 数字[フォント]
	/// <summary>
	/// POSSESS_NUMRn is 33 - n.
	/// </summary>
	public const int		POSSESS_NUMR6				= 27;	// 数字[フォント]
	public const int		POSSESS_NUMR5				= 28;	// 数字[フォント]
	public const int		POSSESS_NUMR4				= 29;	// 数字[フォント]
	public const int		POSSESS_NUMR3				= 30;	// 数字[フォント]
	public const int		POSSESS_NUMR2				= 31;	// 数字[フォント]
	public const int		POSSESS_NUMR1				= 32;	// 数字[フォント]
	/// <summary>
	/// POSSESS_NUMn is 39 - n, so the parts of one slot sit six apart; slot 1 uses 8, 14, 20, 26,
	/// 32 and 38.
	/// </summary>
	public const int		POSSESS_NUM6				= 33;	// 数字[フォント]
	public const int		POSSESS_NUM5				= 34;	// 数字[フォント]
	public const int		POSSESS_NUM4				= 35;	// 数字[フォント]
	public const int		POSSESS_NUM3				= 36;	// 数字[フォント]
	public const int		POSSESS_NUM2				= 37;	// 数字[フォント]
	public const int		POSSESS_NUM1				= 38;	// 数字[フォント]
	public const int		ITEMTEXT					= 39;	// ボット名[テキスト]
	/// <summary>
	/// CREDITSR and CREDITS are two adjacent number parts at 40 and 41, where AeRoboRankUpTopBefore
	/// has a single CREDITSNUMBER at 26.
	/// </summary>
	public const int		CREDITSR					= 40;	// 数字[フォント]
	public const int		CREDITS						= 41;	// 数字[フォント]
	public const int		CREDITSICON					= 42;	// アイコン[CREDITS小]
	public const int		CREDITSTEXT					= 43;	// テキスト[CREDITS]
	public const int		BASECHANGEBTN				= 44;	// ボタンパーツ[基地変更ボタン]
	/// <summary>
	/// RANKUPBTN3 to RANKUPBTN1 count down from 45 to 47, then the button text takes 48 and the
	/// button itself takes 49.
	/// </summary>
	public const int		RANKUPBTN3					= 45;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTN2					= 46;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTN1					= 47;	// 台地[ボタンパーツ[強化パターンボタン[戻]
	public const int		RANKUPBTNFONT				= 48;	// 文字切り替えフォント[強化実行ボタン[戻]
	public const int		RANKUPBTN					= 49;	// ボタンパーツ[強化実行ボタン[戻]
	/// <summary>
	/// The hint parts do not follow a plain countdown: HINTFONT2 at 53 sits between HINT4 and
	/// HINT3, and HINTFONT at 57 follows HINT1.
	/// </summary>
	public const int		HINT6						= 50;	// ヒント[戻]
	public const int		HINT5						= 51;	// ヒント[戻]
	public const int		HINT4						= 52;	// ヒント[戻]
	public const int		HINTFONT2					= 53;	// 文字切り替えフォント[右]
	public const int		HINT3						= 54;	// ヒント[戻]
	public const int		HINT2						= 55;	// ヒント[戻]
	public const int		HINT1						= 56;	// ヒント[戻]
	public const int		HINTFONT					= 57;	// 文字切り替えフォント[右]
	public const int		ROBOSTAWIN					= 58;	// ロボステータス窓[エクステンダ1
	/// <summary>
	/// Each bar is followed by its rank number: THRUSTER at 59/60, ARMOR at 61/62 and FUEL at
	/// 63/64. HP and EXP, at 65 and 66, have no rank part.
	/// </summary>
	public const int		THRUSTER					= 59;	// 数値バー[スラスター]
	public const int		THRUSTERRANK				= 60;	// ロボステータス数字[ランク]
	public const int		ARMOR						= 61;	// 数値バー[ボディ]
	public const int		ARMORRANK					= 62;	// ロボステータス数字[ランク]
	public const int		FUEL						= 63;	// 数値バー[ブースタ]
	public const int		FUELRANK					= 64;	// ロボステータス数字[ランク]
	public const int		HP							= 65;	// 数値バー[HP
	public const int		EXP							= 66;	// [EXP
	public const int		STAFONT2					= 67;	// テキスト[ステータステキスト
	public const int		STAFONT1					= 68;	// テキスト[ステータステキスト
	public const int		ARROW						= 69;	// [→]
	public const int		LVNEXTR						= 70;	// 数字[フォント]
	public const int		LVNEXT						= 71;	// 数字[フォント]
	public const int		LV							= 72;	// 数字[フォント]
	public const int		LVFONT						= 73;	// [Lv.]
	public const int		RARITYMAX					= 74;	// マーク[ロボ☆]
	/// <summary>
	/// RANKNEXT8 down to RANKNEXT1 fill 75 to 82, so RANKNEXTn is 83 - n.
	/// </summary>
	public const int		RANKNEXT8					= 75;	// [R]
	public const int		RANKNEXT7					= 76;	// 文字列[フォント]
	public const int		RANKNEXT6					= 77;	// 文字列[フォント]
	public const int		RANKNEXT5					= 78;	// 文字列[フォント]
	public const int		RANKNEXT4					= 79;	// 文字列[フォント]
	public const int		RANKNEXT3					= 80;	// 文字列[フォント]
	public const int		RANKNEXT2					= 81;	// 文字列[フォント]
	public const int		RANKNEXT1					= 82;	// 文字列[フォント]
	/// <summary>
	/// RANKn is 91 - n, eight above RANKNEXTn; for example, RANK1 is 90 and RANKNEXT1 is 82.
	/// </summary>
	public const int		RANK8						= 83;	// [R]
	public const int		RANK7						= 84;	// 文字列[フォント]
	public const int		RANK6						= 85;	// 文字列[フォント]
	public const int		RANK5						= 86;	// 文字列[フォント]
	public const int		RANK4						= 87;	// 文字列[フォント]
	public const int		RANK3						= 88;	// 文字列[フォント]
	public const int		RANK2						= 89;	// 文字列[フォント]
	public const int		RANK1						= 90;	// 文字列[フォント]
	public const int		RANKFONT					= 91;	// [ランク]
	/// <summary>
	/// Four name texts take 92 to 95, and ROBOTTYPE at 96 is the last index.
	/// </summary>
	public const int		SOZAIONLYGGNAME				= 92;	// テキスト窓[ボット名
	public const int		GGNAME						= 93;	// ボット名[テキスト]
	public const int		ONLYGGNAME					= 94;	// ボット名[テキスト]
	public const int		GGNUMBER					= 95;	// ボット機番[テキスト]
	public const int		ROBOTTYPE					= 96;	// タイプ
}
