/// <summary>
/// Defines a robot with one hit point, no armor, thruster or consumption, no model number or user,
/// and type NONE, whose every skill slot returns "NONE"; the constructor fills HpNow to that
/// maximum of 1.
/// </summary>
public class HoldRobot_Decoy : HoldRobot
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public HoldRobot_Decoy()
		: base()
	{
		HpNow = HpMax;
	}

	public override string Name { get { return "デコイ"; } }
	public override string ModelNo { get { return null; } }
	public override string User { get { return null; } }
	public override ROBOT_TYPE RobotType { get { return ROBOT_TYPE.NONE; } }

	public override int HpMax { get { return 1; } }
	public override int Armor { get { return 0; } }
	public override int Thruster { get { return 0; } }
	public override int Consumption { get { return 0; } }

	public override string GetSkill(int i) { return "NONE"; }
}
