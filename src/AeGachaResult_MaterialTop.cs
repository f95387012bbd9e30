/*
 * Numbers three parts of one result tile, 0 to 2: an item icon, a rank star and a New mark.
 */
using UnityEngine;

public class AeGachaResult_MaterialTop{
	public const int		ITEMICON					= 0;	// [アイテムアイコン]
	public const int		RANKSTAR					= 1;	// ガチャ画面結果☆
	public const int		NEW							= 2;	// ガチャ画面結果New表示
}
