/// <summary>
/// Maps a rank to the highest level a robot may reach at that rank.
/// </summary>
public struct DataRobotsLevelCap
{
	public int		Rank;					// ランク
	public int		LevelCap;				// LV CAP
}
