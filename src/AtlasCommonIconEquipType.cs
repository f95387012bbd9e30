/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonIconEquipType
{
	/// <summary>
	/// The pairs follow AtlasCommonIconRobotType order, so 2 × type value + (variant - 1) matches
	/// here; SNIPE (2), variant 2, gives 5.
	/// </summary>
	public const int EQUIPTYPEASSAULT_1 = 0;
	public const int EQUIPTYPEASSAULT_2 = 1;
	public const int EQUIPTYPESCOUT_1 = 2;
	public const int EQUIPTYPESCOUT_2 = 3;
	public const int EQUIPTYPESNIPE_1 = 4;
	public const int EQUIPTYPESNIPE_2 = 5;
	public const int EQUIPTYPETANK_1 = 6;
	public const int EQUIPTYPETANK_2 = 7;
}
