/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonIconRobotType
{
	/// <summary>
	/// Four values, 0 to 3; AtlasCommonIconEquipType pairs follow this order.
	/// </summary>
	public const int ROBOTTYPE_ASSAULT = 0;
	public const int ROBOTTYPE_SCOUT = 1;
	public const int ROBOTTYPE_SNIPE = 2;
	public const int ROBOTTYPE_TANK = 3;
}
