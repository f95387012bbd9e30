using LitJson;
using UnityEngine;

/// <summary>
/// Side a unit fights on; UNKNOWN is pinned to 0 so NONE stays -1, and LENGTH counts the values.
/// </summary>
public enum FORCE {					// 陣営
	NONE = -1,
	UNKNOWN = 0,
	ALLY,							// 味方
	ENEMY,							// 敵
	RIVAL,							// 対戦相手
	LENGTH
}

/// <summary>
/// Character master row. Each stat is given at level 1 and level 99, with an Upper value per stat.
/// </summary>
public struct DataGirl
{
	public string		ID;							// キャラID
	public string		Name;						// キャラ名
	public string		CV;							// 声優名
	public ROBOT_TYPE	RobotType;					// 所有ロボットID
	public string[]		SpArms;						// 固有武器
	public int			Rearity;					// レアリティ (x星) 
	/// <summary>
	/// Stats come in pairs for LV1 and LV99, so values for other levels are derived from both ends
	/// of each pair.
	/// </summary>
	public int			PhysicalLv1;				// LV1時血点
	public int			PhysicalLv99;				// LV99時血点
	public int			EnergyLv1;					// LV1時エネルギー
	public int			EnergyLv99;					// LV99時エネルギー
	public int			GravityLv1;					// LV1時グラビトン
	public int			GravityLv99;				// LV99時グラビトン
	public int			ShootLv1;					// LV1時射撃
	public int			ShootLv99;					// LV99時射撃
	public int			MeleeLv1;					// LV1時格闘
	public int			MeleeLv99;					// LV99時格闘
	public int			DefenseLv1;					// LV1時防御
	public int			DefenseLv99;				// LV99時防御
	public int			SearchLv1;					// LV1時索敵
	public int			SearchLv99;					// LV99時索敵
	public int			ElectLv1;					// LV1時電子戦
	public int			ElectLv99;					// LV99時電子戦
	public int			DexterityLv1;				// LV1時巧技
	public int			DexterityLv99;				// LV99時巧技
	public int			LuckyLv1;					// LV1時悪運
	public int			LuckyLv99;					// LV99時悪運
	public int			WaitTime;					// 待機時間
	public FORCE		Force;						// 陣営
	public int			SortID;						// ソートID
	public int			NameSortID;					// 名前ソートID
	public STAR_CLASS	StarClass;					// 星系統
	public int			PhysicalUpper;				// 血点上昇値
	public int			EnergyUpper;				// エネルギー上昇値
	public int			GravityUpper;				// グラビトン上昇値
	public int			ShootUpper;					// 射撃上昇値
	public int			MeleeUpper;					// 格闘上昇値
	public int			DefenseUpper;				// 防御上昇値
	public int			SearchUpper;				// 索敵上昇値
	public int			ElectUpper;					// 電子戦上昇値
	public int			DexterityUpper;				// 巧技上昇値
	public int			LuckyUpper;					// 悪運上昇値
	public GirlEvoData[]EvoData;					// 進化データ 
	/// <summary>
	/// Evolution chain links between character IDs, one before and one after.
	/// </summary>
	public string		EvolutionBase;				// 進化前のキャラID
	public string		EvolutionNext;				// 進化後のキャラID
	public COOKING_TYPE	CookType;					// 料理タイプ
	public int			CookSuccess;				// 大成功確率
	public int			CookSense;					// 料理星ごとの+感覚
	public string		BattleAI;					// 戦闘AI
	public GirlRankUpData[]	RankUpData;				// 覚醒データ
	public int			Age;						// 年齢
	public int			Height;						// 身長
	public string		StarSystem;					// 母星系
	public int			DictionaryID;				// 戦士図鑑ID
}
