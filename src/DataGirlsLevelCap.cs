/*
 * Value record mapping a rank number to its level cap.
 */
using UnityEngine;

public struct DataGirlsLevelCap
{
	public int		Rank;
	public int		LevelCap;
}
