using UnityEngine;

/// <summary>
/// IN and LOOP share the values 0 and 1 with GG01 and WIN5. They seem to be a separate set of
/// indices, so they must not be used as layer numbers.
/// </summary>
public class AeRobotRankUpStatus{
	public const int		IN							= 0;	// ｲﾝ
	public const int		LOOP						= 1;	// ﾙｰﾌﾟ
	/// <summary>
	/// The layer indices start again from 0 here.
	/// </summary>
	public const int		GG01						= 0;	// 背景[GG底
	public const int		WIN5						= 1;	// 背景[素材ステータス窓
	public const int		WIN4						= 2;	// 背景[ROBOT窓
	public const int		WIN3						= 3;	// 背景[機体ステータス窓]
	public const int		WIN2						= 4;	// 背景[ステータス窓]
	public const int		WIN1						= 5;	// ステータスバー
	public const int		ARROW						= 6;	// [→]
	public const int		LVNEXT						= 7;	// 数字[フォント]
	public const int		LV							= 8;	// 数字[フォント]
	public const int		LVFONT						= 9;	// [Lv.]
	public const int		RARITYMAX					= 10;	// マーク[ロボ☆]
	public const int		RANKNEXT8					= 11;	// [R]
	public const int		RANKNEXT7					= 12;	// 文字列[フォント]
	public const int		RANKNEXT6					= 13;	// 文字列[フォント]
	public const int		RANKNEXT5					= 14;	// 文字列[フォント]
	public const int		RANKNEXT4					= 15;	// 文字列[フォント]
	public const int		RANKNEXT3					= 16;	// 文字列[フォント]
	public const int		RANKNEXT2					= 17;	// 文字列[フォント]
	public const int		RANKNEXT1					= 18;	// 文字列[フォント]
	public const int		RANK8						= 19;	// [R]
	public const int		RANK7						= 20;	// 文字列[フォント]
	public const int		RANK6						= 21;	// 文字列[フォント]
	public const int		RANK5						= 22;	// 文字列[フォント]
	public const int		RANK4						= 23;	// 文字列[フォント]
	public const int		RANK3						= 24;	// 文字列[フォント]
	public const int		RANK2						= 25;	// 文字列[フォント]
	public const int		RANK1						= 26;	// 文字列[フォント]
	public const int		SOZAIONLYNAME				= 27;	// ボット名[テキスト]
	public const int		NAME						= 28;	// ボット名[テキスト]
	public const int		ONLYNAME					= 29;	// ボット名[テキスト]
	public const int		MODELNO						= 30;	// ボット機番[テキスト]
	public const int		NEXTBTN						= 31;	// 次へ進むボタン
	public const int		ROBOTTYPE					= 32;	// ロボットタイプ
}
