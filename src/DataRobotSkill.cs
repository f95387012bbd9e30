/// <summary>
/// Value record of a skill: two texts, a Factor code and three integer parameters.
/// </summary>
public struct DataRobotSkill
{
	public string	ID;
	public string	Name;
	public string	Text;
	public int		Factor;
	public int		Param1;
	public int		Param2;
	public int		Param3;
}
