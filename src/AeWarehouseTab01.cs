/*
 * Numbers three tab parts, 0 to 2; only the material tab, at index 2, is ON.
 */
using UnityEngine;

public class AeWarehouseTab01{
	public const int		TUBFOODOFF					= 0;	// フードタブ[OFF]
	public const int		TUBITEMOFF					= 1;	// アイテムタブ[OFF]
	public const int		TUBMATERIALON				= 2;	// 素材タブ[ON]
}
