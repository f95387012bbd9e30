/*
 * Puts the arms group at 0 to 3 and the GG group at 4 to 7. Across the three tub classes, each one
 * leaves out the group that matches its own name.
 */
using UnityEngine;

public class AeScrapTub_Item{
	public const int		TUBARMS						= 0;	// GGチップ
	public const int		TUBDECOARMS					= 1;	// 台地[GGチップ
	public const int		TUBARROW_ARMS				= 2;	// >
	public const int		TUBNAME_ARMS				= 3;	// 台地[GGチップ
	public const int		TUBGG						= 4;	// GGチップ
	public const int		TUBDECOGG					= 5;	// 台地[GGチップ
	public const int		TUBARROW_GG					= 6;	// >
	public const int		TUBNAME_GG					= 7;	// 台地[GGチップ
}
