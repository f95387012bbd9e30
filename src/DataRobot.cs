using UnityEngine;

/// <summary>
/// Robot master row; hull stats are given at LV1 and LV99 like the character stats.
/// </summary>
public struct DataRobot
{
	public string			ID;					// ロボットID
	public string			ModelNo;			// 型式番号
	public string			Name;				// 名称
	public string			User;				// 使用者
	public ROBOT_TYPE		RobotType;			// 機体タイプ
	public string[]			FixedWeapon;		// 固定武装
	public int				ReCostG;			// 改修費用G
	public int				ReCostR;			// 改修費用R
	public int				ReCostP;			// 改修費用P
	public int				ReCostN;			// 改修費用N
	public string			ReMaterial;			// 改修材料
	public int				ReMaterialNum;		// 改修材料の数
	public int				MergeExp;			// 廃棄時の獲得G
	public int				RankMin;			// 最低ランク
	public int				RankMax;			// 最大ランク
	public int				Hp_lv1;				// 血点LV1
	public int				Hp_lv99;			// 血点LV99
	public int				Armor_lv1;			// 装甲LV1
	public int				Armor_lv99;			// 装甲LV99
	public int				Thruster_lv1;		// 推力LV1
	public int				Thruster_lv99;		// 推力LV99
	public int				Fuel_consumption;	// 燃料消費量
	/// <summary>
	/// Skill and Skill_getlv are parallel arrays, so the entry at each index in Skill_getlv is the
	/// level that unlocks the skill at the same index.
	/// </summary>
	public string[]			Skill;				// 特殊能力
	public int[]			Skill_getlv;		// 特殊能力を獲得するレベル
	public FORCE			Force;				// 陣営
	public int				SortId;				// ソートID
	public int				NameSortId;			// 名前ソートID
	public RobotRankUpData[]RankUpData;			// 覚醒データ
	public string			Maker;				// メーカー名
	public string			Text;				// 説明文
	public string			ContolollerType;	// コントローラータイプ
	public int				DictionaryID;		// メカ図鑑ID
	public int				Gettype;			// キャラ取得タイプ
	public bool				IsForExp;			// 経験値材料で使用するか
}
