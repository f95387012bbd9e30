/// <summary>
/// Value record of a boss: identifier, name, model, a part list and an offset.
/// </summary>
public struct DataRobotBoss
{
	public string	ID;
	public string	Name;
	public string	Model;
	public string[]	Parts;
	public int		Offset;
}
