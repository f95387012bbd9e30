using UnityEngine;
using LitJson;

/// <summary>
/// One boss part; Parent and Joint attach it to the part hierarchy.
/// </summary>
public struct DataRobotsBossPart
{
	public string		ID;					// パーツID
	public string		Name;				// パーツ名称
	public bool			MainCore;			// 本体コアかどうか
	public string		GirlDrop;			// 女の子ドロップ
	public string		Drop;				// 獲得アイテム(汎用素材)
	public string		Parent;				// 親パーツ
	public string		Joint;				// 関節名称
	public string		Mesh;				// 3DモデルID(=Prefab名)
	/// <summary>
	/// Names a part that is always hit-tested together with this one.
	/// </summary>
	public string		PreventTarget;		// 常に当たり判定を行う対象のパーツ
	public string		Weapon1;			// 使用武器1
	public string		Weapon2;			// 使用武器2
	public int			HP;					// 耐久力
	public int			Armor;				// 防御妨害
	public int			Thruster;			// 機動抵抗
	public ELEMENT_TYPE	ResistIcon;			// 耐性アイコン
	public string[]		Skill;				// 特殊能力
}
