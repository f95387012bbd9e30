/*
 * Renumbers three AeGachaMaterialIcon names as 0 to 2, so BOARD2_1 is 1 here but 2 there.
 */
using UnityEngine;

public class AeGachaMaterialIconOpen{
	public const int		BOARD4						= 0;	// 背景[白4]
	public const int		BOARD2_1					= 1;	// 背景[同2]
	public const int		ICONDUMMY					= 2;	// アイテムダイアログ用
}
