/*
 * Here only the food tab, at index 0, is ON, and the other two tabs are OFF.
 */
using UnityEngine;

public class AeWarehouseTab03{
	public const int		TUBFOODON					= 0;	// フードタブ[ON]
	public const int		TUBITEMOFF					= 1;	// アイテムタブ[OFF]
	public const int		TUBMATERIALOFF				= 2;	// 素材タブ[OFF]
}
