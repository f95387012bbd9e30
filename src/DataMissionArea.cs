using UnityEngine;

/// <summary>
/// Area row grouping missions; MapID picks the terrain map.
/// </summary>
public struct DataMissionArea
{
	public string		ID;				// エリアID
	public string		Name;			// エリア名称
	public string		AreaNumber;		// エリア数
	public int			Difficulty;		// エリア難度(=星数)
	public AREA_TYPE	AreaType;		// エリア種別
	public string		ControlFlag;	// 進行フラグ
	public int			MapID;			// マップID(地形ID)
	public string		Icon;			// アイコンのID
}
