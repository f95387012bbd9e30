/// <summary>
/// Defines eighteen consecutive int indices 0 to 17. The five MINIEHP1MAX values at 3 to 7 come
/// before MINIEHPSLASH at 8, and the five MINIEHP1NOW values follow at 9 to 13, so each NOW index
/// equals its MAX index plus 6.
/// </summary>
public class AeCommonBattleHpWinBig_Enemy
{
	public const int MINIBASEHPBASE = 0;

	public const int MINIHPBARD = 1;

	public const int MINIHPBAR = 2;

	public const int MINIEHP1MAX1 = 3;

	public const int MINIEHP1MAX10 = 4;

	public const int MINIEHP1MAX100 = 5;

	public const int MINIEHP1MAX1000 = 6;

	public const int MINIEHP1MAX10000 = 7;

	public const int MINIEHPSLASH = 8;

	public const int MINIEHP1NOW1 = 9;

	public const int MINIEHP1NOW10 = 10;

	public const int MINIEHP1NOW100 = 11;

	public const int MINIEHP1NOW1000 = 12;

	public const int MINIEHP1NOW10000 = 13;

	public const int BASEB = 14;

	public const int BASEU = 15;

	public const int TEAMBREAK = 16;

	public const int GIRLSHEX = 17;
}
