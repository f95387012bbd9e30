/*
 * Numbers five parts of a material icon, 0 to 4: four background boards and an item dialog slot.
 */
using UnityEngine;

public class AeGachaMaterialIcon{
	public const int		BOARD4						= 0;	// 背景[白4]
	public const int		BOARD1_1					= 1;	// 背景[黒1]
	public const int		BOARD2_1					= 2;	// 背景[同2]
	public const int		BOARD3_1					= 3;	// 背景[同3]
	public const int		ICONDUMMY					= 4;	// アイテムダイアログ用
}
