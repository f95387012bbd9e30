/// <summary>
/// Holds the same names and values as AeCommonBattleHpWin_Enemy, 0 to 16. These also match
/// AeCommonBattleEnemyWin up to GIRLSHEX at 16, after which that class adds its buffs and
/// LINKTARGET.
/// </summary>
public class AeCommonBattleHpWin_Girls
{
	public const int MINIBASEHPBASE = 0;

	public const int MINIHPBARD = 1;

	public const int MINIHPBAR = 2;

	public const int SLASH = 3;

	public const int MAXHP1 = 4;

	public const int MAXHP10 = 5;

	public const int MAXHP100 = 6;

	public const int MAXHP1000 = 7;

	public const int MAXHP10000 = 8;

	public const int NOWHP1 = 9;

	public const int NOWHP10 = 10;

	public const int NOWHP100 = 11;

	public const int NOWHP1000 = 12;

	public const int NOWHP10000 = 13;

	public const int MINIFACE = 14;

	public const int TEAMBREAK = 15;

	public const int GIRLSHEX = 16;
}
