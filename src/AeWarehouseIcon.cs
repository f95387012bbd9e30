/*
 * Numbers six icon parts, 0 to 5, with the same names as the last six of AeWarehouseCell shifted
 * down by 9; for example, NEWMARK is 13 there and 4 here.
 */
using UnityEngine;

public class AeWarehouseIcon{
	public const int		WHICONFRAME01				= 0;	// [アイテムフレーム]
	public const int		WHICONPOS					= 1;	// [アイテムパーツ]
	public const int		ICONCOUNTFRAME				= 2;	// 台地[数字外枠]
	public const int		WHICONNUM					= 3;	// 数字[フォント]
	public const int		NEWMARK						= 4;	// マーク[New!]
	public const int		TAP							= 5;	// アイテム説明[タッチ
}
