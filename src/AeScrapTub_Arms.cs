/*
 * Holds two groups of four, at 0 to 3 and 4 to 7; each group has a chip, a base, an arrow and a
 * name part, and the GG group comes first.
 */
using UnityEngine;

public class AeScrapTub_Arms{
	public const int		TUBGG						= 0;	// GGチップ
	public const int		TUBDECOGG					= 1;	// 台地[GGチップ
	public const int		TUBARROW_GG					= 2;	// >
	public const int		TUBNAME_GG					= 3;	// 台地[GGチップ
	public const int		TUBITEM						= 4;	// プラグ素体ﾌﾟﾗｸﾞ
	public const int		TUBDECOITEM					= 5;	// 台地[プラグ素
	public const int		TUBARROW_ITEM				= 6;	// >
	public const int		TUBNAME_ITEM				= 7;	// 台地[プラグ素
}
