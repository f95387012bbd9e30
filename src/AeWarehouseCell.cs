using UnityEngine;

public class AeWarehouseCell{
	/// <summary>
	/// Layer indices for one warehouse cell. Indices 9 to 14 repeat AeWarehouseIcon shifted by 9.
	/// </summary>
	public const int		WHCELL10					= 0;	// 背景[右数値]
	public const int		WHCELL9						= 1;	// 背景[左数値]
	public const int		WHCELL8						= 2;	// 背景[アイテム横空]
	public const int		WHCELL7						= 3;	// 背景[アイテム横]
	public const int		WHCELL6						= 4;	// 背景[アイテム横]
	public const int		WHCELL5						= 5;	// 背景[アイテム横]
	public const int		WHCELL4						= 6;	// 背景[アイテム横]
	public const int		WHCELL3						= 7;	// 背景[アイテム底]
	public const int		WHCELL2						= 8;	// 背景[アイテム底]
	public const int		WHICONFRAME01				= 9;	// [アイテムフレーム]
	public const int		WHICONPOS					= 10;	// [アイテムパーツ]
	public const int		ICONCOUNTFRAME				= 11;	// 台地[数字外枠]
	public const int		WHICONNUM					= 12;	// 数字[フォント]
	public const int		NEWMARK						= 13;	// マーク[New!]
	public const int		TAP							= 14;	// アイテム説明[タッチ
}
