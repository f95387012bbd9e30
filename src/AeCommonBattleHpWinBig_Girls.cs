/// <summary>
/// Mirrors AeCommonBattleHpWinBig_Enemy value for value, with MINIHP in place of MINIEHP. The MAX
/// digits sit at 3 to 7, the slash at 8, and the NOW digits at 9 to 13, six above their MAX
/// counterparts.
/// </summary>
public class AeCommonBattleHpWinBig_Girls
{
	public const int MINIBASEHPBASE = 0;

	public const int MINIHPBARD = 1;

	public const int MINIHPBAR = 2;

	public const int MINIHP1MAX1 = 3;

	public const int MINIHP1MAX10 = 4;

	public const int MINIHP1MAX100 = 5;

	public const int MINIHP1MAX1000 = 6;

	public const int MINIHP1MAX10000 = 7;

	public const int MINIHPSLASH = 8;

	public const int MINIHP1NOW1 = 9;

	public const int MINIHP1NOW10 = 10;

	public const int MINIHP1NOW100 = 11;

	public const int MINIHP1NOW1000 = 12;

	public const int MINIHP1NOW10000 = 13;

	public const int BASEB = 14;

	public const int BASEU = 15;

	public const int TEAMBREAK = 16;

	public const int GIRLSHEX = 17;
}
