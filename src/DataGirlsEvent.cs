using UnityEngine;
using LitJson;

/// <summary>
/// Map event that places a character at a point, gated by a flag.
/// </summary>
public struct DataGirlsEvent
{
	public string		Id;		// ID
	public int			MapNo;	// マップNo 
	public string		Point;	// 座標
	public string		FlagId;	// フラグID
	public string		Reward;	// 報酬
	public string		GirlID;	// キャラID
	public int			EnemySetID;	// 直接エネミー指定
}
