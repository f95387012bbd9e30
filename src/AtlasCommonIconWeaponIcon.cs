/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonIconWeaponIcon
{
	/// <summary>
	/// Ten values, 0 to 9. AtlasCommonList repeats these names in the same order from 123, so
	/// adding 123 converts one to the other; RIFLE, 7 here, becomes 130 there.
	/// </summary>
	public const int WEAPONICON_BITATTACK = 0;
	public const int WEAPONICON_DEVICE = 1;
	public const int WEAPONICON_INTERRUPTION = 2;
	public const int WEAPONICON_LUNCHER = 3;
	public const int WEAPONICON_MELEE = 4;
	public const int WEAPONICON_MISILE = 5;
	public const int WEAPONICON_MULTISHOT = 6;
	public const int WEAPONICON_RIFLE = 7;
	public const int WEAPONICON_SHIELD = 8;
	public const int WEAPONICON_SINGLESHOT = 9;
}
