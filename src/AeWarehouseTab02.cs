/*
 * Uses the same three tab slots, but here only the item tab, at index 1, is ON.
 */
using UnityEngine;

public class AeWarehouseTab02{
	public const int		TUBFOODOFF					= 0;	// フードタブ[OFF]
	public const int		TUBITEMON					= 1;	// アイテムタブ[ON]
	public const int		TUBMATERIALOFF				= 2;	// 素材タブ[OFF]
}
