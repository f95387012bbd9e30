/// <summary>
/// Defines sixteen consecutive int indices 0 to 15. Only four digit places appear: MINIHP1MAX1 to
/// MINIHP1MAX1000 take 3 to 6, MINIHPSLASH1 is 7, and MINIHP1NOW1 to MINIHP1NOW1000 take 8 to 11,
/// each five above its MAX counterpart.
/// </summary>
public class AeResultHpGirlsBig
{
	public const int MINIBASEHPBASE1 = 0;

	public const int MINIHPBARD1 = 1;

	public const int MINIHPBAR1 = 2;

	public const int MINIHP1MAX1 = 3;

	public const int MINIHP1MAX10 = 4;

	public const int MINIHP1MAX100 = 5;

	public const int MINIHP1MAX1000 = 6;

	public const int MINIHPSLASH1 = 7;

	public const int MINIHP1NOW1 = 8;

	public const int MINIHP1NOW10 = 9;

	public const int MINIHP1NOW100 = 10;

	public const int MINIHP1NOW1000 = 11;

	public const int BASEB1 = 12;

	public const int BASEU1 = 13;

	public const int BREAKICON = 14;

	public const int FACEPOS1 = 15;
}
