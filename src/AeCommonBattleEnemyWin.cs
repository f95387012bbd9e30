/// <summary>
/// Defines twenty-three consecutive int indices 0 to 22. MAXHP1 to MAXHP10000 take 4 to 8 and
/// NOWHP1 to NOWHP10000 take 9 to 13, so each NOWHP value is its MAXHP value plus 5; for example,
/// MAXHP1000 is 7 and NOWHP1000 is 12.
/// </summary>
public class AeCommonBattleEnemyWin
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

	public const int BUFF1 = 17;

	public const int BUFF2 = 18;

	public const int BUFF3 = 19;

	public const int BUFF4 = 20;

	public const int BUFF5 = 21;

	public const int LINKTARGET = 22;
}
