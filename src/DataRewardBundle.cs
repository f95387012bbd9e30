using UnityEngine;

/// <summary>
/// Named bundle of reward items.
/// </summary>
public struct DataReward
{
	public string		ID;				// ID
	public string		Name;			// 報酬
	public RewardItem[]	RewardItems;	// 中身
}
