using UnityEngine;

/// <summary>
/// Named set of coordinates stored as a two-dimensional grid.
/// </summary>
public struct DataPosition
{
	public string		ID;				// ID
	public string		Name;			// 名前
	public Vector2[,]	Position;		// 座標
}
