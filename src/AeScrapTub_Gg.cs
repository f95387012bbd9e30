/*
 * Follows the same four-part pattern as AeScrapTub_Arms, with the item group at 0 to 3 and the
 * arms group at 4 to 7.
 */
using UnityEngine;

public class AeScrapTub_Gg{
	public const int		TUBITEM						= 0;	// プラグ素体ﾌﾟﾗｸﾞ
	public const int		TUBDECOITEM					= 1;	// 台地[プラグ素
	public const int		TUBARROW_ITEM				= 2;	// >
	public const int		TUBNAME_ITEM				= 3;	// 台地[プラグ素
	public const int		TUBARMS						= 4;	// GGチップ
	public const int		TUBDECOARMS					= 5;	// 台地[GGチップ
	public const int		TUBARROW_ARMS				= 6;	// >
	public const int		TUBNAME_ARMS				= 7;	// 台地[GGチップ
}
