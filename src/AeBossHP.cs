/// <summary>
/// Defines eighteen consecutive int indices from 0 to 17. The MAXHP and NOWHP runs of five each are
/// contiguous, so MAXHP1 plus 2 gives 7, the value of MAXHP100.
/// </summary>
public class AeBossHP
{
	public const int BOSSHPBASER = 0;

	public const int BOSSHPBASEC = 1;

	public const int BOSSHPBASEL = 2;

	public const int BOSSHPBAR = 3;

	public const int SLASH = 4;

	public const int MAXHP1 = 5;

	public const int MAXHP10 = 6;

	public const int MAXHP100 = 7;

	public const int MAXHP1000 = 8;

	public const int MAXHP10000 = 9;

	public const int NOWHP1 = 10;

	public const int NOWHP10 = 11;

	public const int NOWHP100 = 12;

	public const int NOWHP1000 = 13;

	public const int NOWHP10000 = 14;

	public const int MINIFACE = 15;

	public const int TEAMBREAK = 16;

	public const int ENEMYPOS = 17;
}
