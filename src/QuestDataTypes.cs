/*
 * Declares numeric enums and field-only structs for quest, arms, skill, buff, cooking, counter,
 * enemy-unit and battle-movement data; nothing here has behaviour, so every type only gives values
 * a shape. Most enums begin with NONE = -1 and end with LENGTH, so their real members count up
 * from 0 and LENGTH equals how many there are. Copying one of the structs copies its array
 * references, not the arrays, so a copy and its source share every array field.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/**
 * クエストデータ用の列挙型定義
 */
//-----------------------------------------------
// エリアの種類
//-----------------------------------------------
public enum AREA_TYPE
{
    /// <summary>
    /// With NONE at -1 and MAIN_AREA at 0, the areas run from MAIN_AREA 0 to WEEKLY_AREA 4 and
    /// LENGTH is 5, so LENGTH can size an array indexed by area; each member added before LENGTH
    /// raises it by one.
    /// </summary>
    NONE               = -1,
    
    // ここ以下に追加していく（API取得順）
    MAIN_AREA          = 0, // 通常関連
    FREE_AREA,              // フリーモード
    EVENT_AREA,             // イベント関連
    PROVE_AREA,             // 証明任務
    WEEKLY_AREA,            // 週間任務
    
    LENGTH
}


/// <summary>
/// Arena001 is 0 and Arena004 is 3, so LENGTH is 4, the number of real maps.
/// </summary>
public enum ARENA_MAP{
	NONE	=-1,
	Arena001	,
	Arena002	,
	Arena003	,
	Arena004	,
	LENGTH
};

/**
 * 処理用定義
 * 定数
 */
//-----------------------------------------------
// ゲームデータ間の定数
//-----------------------------------------------
public class QuestConstant
{
	public const float LVUP_DIFFICULTY 	= 0.1f;		// 難易度の上がる割合
	public const float LVDOWN_DIFFICULTY 	= 0.1f;		// 難易度の下がる割合

	public const float LVUP_ROBOT_EXP 	= 10.0f;	// 上記の難易度以上の差がついた時のロボットの経験値
	public const float LVUP_GIRL_EXP 	= 10.0f;	// 上記の難易度以上の差がついた時のロボットの箱入り娘の経験値
}



/// <summary>
/// Copying a DataArm duplicates its string, number and enum fields but leaves VersionUpRecipe,
/// MakeCost, Skill, SkillOpt and SkillText pointing at the same arrays, so changing an element
/// through one copy shows in the other. Enum fields start at their 0 member, for example
/// Attack_type is SHOOT rather than NONE in a default DataArm.
/// </summary>
public struct DataArm
{
    public string						 	ID;
	public string							Name;
	public int								RobotType;
	public int								Rank;
	public int								RankMin;
	public int								RankMax;
    public RESOURCE_TYPE                    ResourceType;
	public int								ResourceUse;
	public int								Hit;
	public int								Power;
	public int								Bullets;
	public int								Delay;
	public int								Knockback;
	public WEAPON_ICON						Icon;
	public ATTACK_TYPE						Attack_type;
	public ELEMENT_TYPE						Element;
	public int								Range_min;
	public int								Range_max;
	public int								Range_crt;
	public string							ArmsEffect;
	public int								ExplosionScale;
	public int								FireAngle;
	public int								BulletSpd;
	public int								Homing;
	public int								SortId;
	public int								NameSortId;
	public string							AttackMotion;
	public bool								UserCanMake;
	public string							BaseWeapon;
	public string							KeyMaterial;
	public string							BuildRecipe;
    public string                           RankUpRecipe;
	public int								VersionMax;
	public string[]							VersionUpRecipe;
    /// <summary>
    /// Inside DataArm this field hides the System namespace, so a qualified name such as
    /// System.Math written in this struct resolves to this string field unless it is prefixed with
    /// global::.
    /// </summary>
    public string                           System;

	/* それ以外のデータベース作成時に付与されるデータ */
	// データ
	public int[]					        MakeCost;
	public WEAPON_TYPE						WeaponType;
	public GG_MAKER							Maker;

	/* それ以外の処理用データ */
	// 表示に使う
	public string							Text;
	public string[]							Skill;
	public int[]							SkillOpt;
	public string[]							SkillText;
	
	// 図鑑に使う
	public bool								Dictionary;
	public string							ReMaterial;
	public int								ReMaterialNum;
	public int								DictionaryID;
}


public struct DataArmEffect
{
    public string						 	ID;
	public string							EffectAction;
	public string							MazzleEffect;
	public string							HeadEffect;
	public string							HitEffect;
	public string							ExplosionEffect;
	public string							ShotSE;
	public string							HitSE;
}



/**
 * アームズのバフデバフ
 */
//-----------------------------------------------
// ステータスの種類
//-----------------------------------------------
public enum BUFFER
{
	/// <summary>
	/// The buff members take 0 to 7 and the debuff members 8 to 18, so LENGTH is 19; inserting a
	/// member shifts every later value.
	/// </summary>
	NONE	=-1,

	// バフ
	DMG_UP_P,
	DMG_UP_E,
	DMG_UP_G,
	RELOAD_UP,
	HIT_UP,
	HIT_DOWN,
	DEF_UP,
	DEF_DOWN,
	
	// デバフ
	DMG_DOWN_P,
	DMG_DOWN_E,
	DMG_DOWN_G,
	DMG_NONE_P,
	DMG_NONE_E,
	DMG_NONE_G,
	GUTS,
	HEAT,
	SYSERROR,
	NOISE,
	FEAR,
   
	LENGTH
}

/*
 * アームズのバフデバフのデータ
 */
public struct DataArmSkill
{
	public string	ID;
	public string	Name;
	public string	Factor;
	public string	Effect;
	/// <summary>
	/// A default DataArmSkill gets DMG_UP_P here, because that is the 0 member, not NONE.
	/// </summary>
	public BUFFER	Buffer;
}

/*
 * アームズのバフデバフの定義データ
 */
public struct DataArmsBuffer
{
	public string	ID;
	public string	Name;
}
/*
 * アームズの行動データ
 */
public enum ACTION_TYPE
{
	NONE	=-1,
	ATTACK,
	DEFENCE,
	BUFF,
	DEBUFF,
    LENGTH
}

/*
 * 発射後の特殊処理
 */
public enum CREATE_ARMSUNIT
{
	NONE		= -1,
	NORMAL		,
	CHAFF		,
	LENGTH
};

public struct DataArmsEffectAction
{
	public string			ID;
	public ACTION_TYPE		ActionType;
	public float			Reload;
	public bool				ImmediateMove;
	public bool				CanAvoid;
	public bool				SyncShot;	// 同時に打ち合う.
	public CREATE_ARMSUNIT	CreateArmsUnit;

}

/*
 * アームズの作成または改造に必要な素材のデータ
 */
public struct DataArmsRecipe
{
	/// <summary>
	/// In a default recipe Credit is 0 and both Materials and Quantitys are null, so code reading
	/// the arrays has to handle null.
	/// </summary>
	public string	ID;
	public int		Credit;
	public string[]	Materials;
	public int[]		Quantitys;
}

/*
 * アームズの特殊攻撃のデータ
 */
public struct DataArmsSPAct
{
	public string	ID;
	public string	Text;
}

/*
 * アームズの星武器のデータ
 */
public struct DataArmsStarWeapon
{
	// データ
	public string				ID;
	public string				Name;
	public STAR_WEAPON_TYPE		StarWeaponType;
	public int					Hit;
	public int					Power;
	public ATTACK_TYPE			AttackType;
	public ELEMENT_TYPE			Element;
	public int					SortId;
	public string				Cinema;
	public string[]				Skill;
	public int[]				SkillOpt;		// 未使用

	// 表示用
	public string				Text;
	public string				FactorText;		// 未使用
}



/*
 * 娘ごとの戦闘時のAIのデータ
 */
public struct DataBattleAI
{
	public string	ID;
	public string	Name;
	public int		MoveNear;
	public int		MoveMid;
	public int		MoveFar;
	public int		MoveLeft;
	public int		MoveCenter;
	public int		MoveRight;
	public int		MoveIntervalMin;
	public int		MoveIntervalMax;
	public int		HateAddMin;
	public int		HateAddMax;
	public int      HateAddCounter;
	public int		HateIntervalMin;
	public int		HateIntervalMax;
	public int		Aggressive;
	public int[]		SWStartHP;
	public int[]		SWCount;
}




// アームズ
public enum ATTACK_TYPE
{
	/// <summary>
	/// SHOOT is 0 and SPECIAL is 8, so LENGTH is 9; MELEE here and MOVE_RANGE.MELEE are different
	/// members of different enum types.
	/// </summary>
	NONE = -1,
	SHOOT,	// 射撃
	MELEE,	// 格闘
	GENERAL,// 汎用
	SNIPE,	// 狙撃
	EA,     // 疑似的あらゆるものに効く
	EP,     // 疑似的あらゆるものに効く
	SEARCH,	// 搜索
	ARMOR,	// 装甲
	SPECIAL,// 特殊装備
	LENGTH
}
/*
 * エリアで追加されるロボの成長パラメータのカーブ
 */
public enum GROW_PARAM_CORVE
{
	NONE = -1,
	EXP   , // 経験値
	LIFE  , // 耐久力
	ENERGY, // E-P
	DEF   , // 防御力
    LENGTH
}

/// <summary>
/// The four ingredients are separate Food and Quantity fields rather than an array, so a fifth
/// ingredient would need new fields; Type defaults to CT_FAILED because that is the 0 member of
/// COOKING_TYPE.
/// </summary>
public struct DataCooking
{
	// データ
	public string				ID;
	public string				Name;
	public COOKING_TYPE			Type;
	public string				Food1;
	public int					Quantity1;
	public string				Food2;
    public int					Quantity2;
	public string				Food3;
    public int					Quantity3;
	public string				Food4;
    public int					Quantity4;
	public int					Duration;
	public int					Rate;
	public string				Text;
	public COOKING_FACTOR[]		Factor;
	public int[]				Param;
    public string				Area;
	public int					DictionaryID;
	public string				DictionaryText;
}
public struct DataCookingFood
{
	// データ
	public string				ID;
	public string				Name;
	public string				Text;
	public RANK					Rank;
}
public enum COOKING_TYPE
{
	NONE = -1,
	CT_FAILED,
	CT_JAPAN,
	CT_WESTERN,
	CT_CHINE,
	CT_SWEETS,
	LENGTH
};
public enum COOKING_FACTOR
{
	/// <summary>
	/// PARAM_PYISICAL is 0 and DROP_MATERIAL is 25, which makes LENGTH 26.
	/// </summary>
	NONE = -1,
	PARAM_PYISICAL,
	PARAM_ENERGY,
	PARAM_GRAVITY,
	PARAM_MELEE,
	PARAM_SHOOT,
	PARAM_DEFENCE,
	PARAM_SEARCH,
	PARAM_ELECT,
	PARAM_DEXTERITY,
	PARAM_LUCKY,
	ATK_PLUS_SP,
	HIT_MELEE,
	HIT_SHOOT,
	EVA_MELEE,
	EVA_SHOOT,
	DEF_PYISICAL,
	DEF_ENERGY,
	DEF_GRAVITY,
	SAFETY_FATIGUE,
	PROBE_SUCCESS,
	SUPPLY_NANOMACHINES,
	SUPPLY_RAREMETALS,
	SUPPLY_PHOTONS,
	SUPPLY_GRAVITONS,
	DROP_GIRL,
	DROP_MATERIAL,
	LENGTH
};
public enum COUNT_FACTOR
{
	/// <summary>
	/// Values run from PLAYER_TOTAL_LOGIN 0 to MISSION_S_CLEAR 26, so LENGTH is 27; PROBE_SUCCESS
	/// here and in COOKING_FACTOR are distinct members of different types.
	/// </summary>
	NONE = -1,
	PLAYER_TOTAL_LOGIN,
	MISSION_START,
	MISSION_CLEAR,
	PROBE_START,
	PROBE_SUCCESS,
	VIRTUAL_START,
	VIRTUAL_SUCCESS,
	BATTLE_DEFEAT,
	BATTLE_WIN,
	BATTLE_SPECIAL,
	GIRL_SCOUT,
	GIRL_TRAINING,
	GIRL_RUNKUP,
	GIRL_EVOLUTION,
	GIRL_COOKING,
	FACTORY_GEAR_UNITE,
	FACTORY_GEAR_RUNKUP,
	FACTORY_REPAIR,
	FACTORY_DEVELOP,
	FACTORY_ARMS_RUNKUP,
	FACTORY_SCRAP,
	GACHA_PLAY,
	DRAFT_CHARGE,
	MISSION_CLEAR_AREA,
	MISSION_CLEAR_S_RANK,
	VR_MISSION_PLAY,
	MISSION_S_CLEAR,
	LENGTH
};
public enum DAY_OF_THE_WEEK
{
	/// <summary>
	/// SUNDAY is 0 and SATURDAY is 6, the same numbering as System.DayOfWeek, so for example
	/// DayOfWeek.Wednesday (3) casts straight to WEDNESDAY.
	/// </summary>
	NONE = -1,
	SUNDAY,
	MONDAY,
	TUESDAY,
	WEDNESDAY,
	THURSDAY,
	FRIDAY,
	SATURDAY,
	LENGTH
};
/// <summary>
/// Unlike the other enums here there is no NONE or LENGTH: LOCK is -1, FREE 0, USE 1 and END 2, so
/// a default DOCK_STATE is FREE.
/// </summary>
public enum DOCK_STATE
{
	LOCK = -1,
	FREE,
	USE,
	END
};

// 敵のユニットデータの解析用
public struct DataBossUnit
{
	public string girl;
	public int girl_lv;
	public string robot;
}
// 敵のユニットデータの解析用
public struct DataEnemyUnit
{
	public string girl;
	public int girl_lv;
	public int girl_rank;

	public string robot;
	public int robot_lv;

	public string arms1;
	public string arms2;

	public int hp_percent;
}

/*
 * 戦闘時の敵のグラフィック定義用
 */
public enum GRAPHIC_TYPE
{
	NONE = -1,
	ARMS1,		// アームズ１使用時
	ARMS2,		// アームズ２使用時
	FRIEND,		// 味方
	ENEMY,		// 敵
	LENGTH
}

/*
 * 戦闘時の移動速度定義用
 */
public enum MOVE_SPEED
{
	NONE = -1,
	/// <summary>
	/// Numeric order is not speed order: STILL is 0, FAST 1, DEFAULT 2 and SLOW 3, so comparing
	/// values with &lt; or &gt; does not rank speeds.
	/// </summary>
	STILL,	// 静止
	FAST,	// 高速
	DEFAULT,// 通常
	SLOW,	// 低速
	LENGTH
}


/*
 * 戦闘時の移動範囲定義用
 */
public enum MOVE_RANGE
{
	NONE = -1,
	MELEE, // 格闘
	MID, 	// 中距離
	FAR, 	// 遠距離
	LENGTH
}
/*
 * 戦闘時の数値取得方法
 */
public enum MOVE_RANGE_TYPE
{
	NONE = -1,
	MIN, // 最小値
	MAX, // 最大値
	LENGTH
}
/*
 * 戦闘時の数値取得方法
 */
public enum MOVE_CENTER
{
	NONE = -1,
	LEFT, // 左
	CENTER, 	// 中間
	RIGHT, 	// 右
	LENGTH
}
