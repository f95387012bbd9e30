using UnityEngine;

public class AeGachaResult_StatusArms{
	/// <summary>
	/// Layer indices for the weapon status result.
	/// </summary>
	public const int		NEXTBTN						= 0;	// 次へ進むボタン
	/// <summary>
	/// Several WIN comments repeat the same meaning. Match these by name and value.
	/// </summary>
	public const int		WIN7						= 1;	// 窓[弾数]
	public const int		WIN6						= 2;	// 窓[スキル]
	public const int		WIN5						= 3;	// 窓[ダメージ]
	public const int		WIN4						= 4;	// 窓[装備変換]
	public const int		WIN3						= 5;	// 窓[ダメージ]
	public const int		WIN2						= 6;	// 窓[耐久]
	public const int		WIN1						= 7;	// 窓[ボット名]
	public const int		SKILL3						= 8;	// スキル表示部
	public const int		SKILL2						= 9;	// スキル表示部
	public const int		SKILL1						= 10;	// スキル表示部
	public const int		SKILLFONT					= 11;	// テキスト[スキル]
	/// <summary>
	/// Each stat uses line2, line1, text, rank and value in that order, five layers apart, for
	/// example RANGE at 16 and HIT at 21.
	/// </summary>
	public const int		RANGELINE2					= 12;	// 射程ライン
	public const int		RANGELINE1					= 13;	// 射程ライン
	public const int		RANGEFONT					= 14;	// テキスト[射程]
	public const int		RANGE_RANK					= 15;	// 射程ランク
	public const int		RANGE						= 16;	// 射程
	public const int		HITLINE2					= 17;	// 命中ライン
	public const int		HITLINE1					= 18;	// 命中ライン
	public const int		HITFONT						= 19;	// テキスト[命中]
	public const int		HIT_RANK					= 20;	// 命中ランク
	public const int		HIT							= 21;	// 命中
	public const int		BULLETSLINE2				= 22;	// 弾数ライン
	public const int		BULLETSLINE1				= 23;	// 弾数ライン
	public const int		BULLETSFONT					= 24;	// テキスト[弾数]
	public const int		BULLETS_RANK				= 25;	// 弾数ランク
	public const int		BULLETS						= 26;	// 弾数
	public const int		DELAYLINE2					= 27;	// ディレイライン
	public const int		DELAYLINE1					= 28;	// ディレイライン
	public const int		DELAYFONT					= 29;	// テキスト[ディレイ]
	public const int		DELAY_RANK					= 30;	// ディレイランク
	public const int		DELAY						= 31;	// ディレイ
	public const int		POWERLINE2					= 32;	// 威力ライン
	public const int		POWERLINE1					= 33;	// 威力ライン
	public const int		ARMORFONT					= 34;	// テキスト[耐久]
	public const int		SCOUTFONT					= 35;	// テキスト[偵察]
	public const int		POWERFONT					= 36;	// テキスト[威力]
	public const int		POWER_RANK					= 37;	// 威力ランク
	public const int		POWER						= 38;	// 威力
	public const int		DPSLINE2					= 39;	// DPSライン
	public const int		DPSLINE1					= 40;	// DPSライン
	public const int		SHIELDFONT					= 41;	// テキスト[シールド]
	public const int		ELECTRONFONT				= 42;	// テキスト[電子]
	public const int		DPSFONT						= 43;	// テキスト[DPS]
	public const int		DPS							= 44;	// DPS
	public const int		NAME						= 45;	// 名前
	public const int		SUBARMSICON					= 46;	// サブ武器アイコン
	public const int		MAINARMSICON				= 47;	// メイン武器アイコン
	/// <summary>
	/// Rank layers run in ascending order here, 1 to 8 at 48 to 55, unlike the rank-up screens.
	/// </summary>
	public const int		RANK1						= 48;	// ランク
	public const int		RANK2						= 49;	// ランク
	public const int		RANK3						= 50;	// ランク
	public const int		RANK4						= 51;	// ランク
	public const int		RANK5						= 52;	// ランク
	public const int		RANK6						= 53;	// ランク
	public const int		RANK7						= 54;	// ランク
	public const int		RANK8						= 55;	// ランク
	public const int		EQUIPTYPETANK				= 56;	// 装備タイプ[タンク]
	public const int		EQUIPTYPESCOUT				= 57;	// 装備タイプ[スカウト]
	public const int		EQUIPTYPESNIPE				= 58;	// 装備タイプ[スナイプ]
	public const int		EQUIPTYPEASSAULT			= 59;	// 装備タイプ[アサルト]
	public const int		WEAPONICON					= 60;	// 武器アイコン
}
