using UnityEngine;

public class AeFriendApplication{
	/// <summary>
	/// Layer indices for a friend request entry. Paired elements are numbered 2 then 1, so slot 1
	/// is always the higher index.
	/// </summary>
	public const int		BASE						= 0;	// 背景[親枠
	public const int		BUTTONL						= 1;	// ボタンパーツ[左]
	public const int		BUTTONR						= 2;	// ボタンパーツ[右]
	public const int		PARTNERFRAME1				= 3;	// パーティ枠[1]
	public const int		GGTEAM						= 4;	// ボット名[チームボット]
	public const int		GIRLSTEAM					= 5;	// GGチップ[チームGGチップ]
	public const int		ARMSNAME2					= 6;	// 武器名[2]
	public const int		ARMSNAME1					= 7;	// 武器名[1]
	public const int		RANGEICON2					= 8;	// 武器タイプアイコン[小]
	public const int		RANGEICON1					= 9;	// 武器タイプアイコン[小]
	public const int		ATTRIBUTEICON2				= 10;	// 属性アイコン
	public const int		ATTRIBUTEICON1				= 11;	// 属性アイコン
	public const int		GGHPCELL					= 12;	// ロボステータス窓
	public const int		GGLVCELL					= 13;	// ロボステータス窓
	public const int		GGFRAMECOVER				= 14;	// フレームカバー
	public const int		GIRLSLVCELL					= 15;	// ロボステータス窓
	public const int		GIRLSFRAMECOVER				= 16;	// フレームカバー
	public const int		PARTNERNAME1				= 17;	// ボット名[テキスト]
	public const int		PARTNERLVTEXT				= 18;	// テキスト[Lv]
	public const int		LASTLOGINTIME				= 19;	// 最終ログイン時間
	public const int		GGHP						= 20;	// 数値バー[HP小]
	/// <summary>
	/// GGLV4 to GGLV1 and GIRLSLV4 to GIRLSLV1 are separate level layers. Their comments differ, so
	/// use the names and values.
	/// </summary>
	public const int		GGLV4						= 21;	// 数字[フォント]
	public const int		GGLV3						= 22;	// Lv.[フォント]
	public const int		GGLV2						= 23;	// [Lv]
	public const int		GGLV1						= 24;	// [Lv]
	public const int		GIRLSLV4					= 25;	// [プラグ素体][Lv]
	public const int		GIRLSLV3					= 26;	// [プラグ素体][Lv]
	public const int		GIRLSLV2					= 27;	// [プラグ素体][Lv]
	public const int		GIRLSLV1					= 28;	// [プラグ素体][Lv]
}
