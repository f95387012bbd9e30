/// <summary>
/// Declares five constants 0 to 4, with COMMONREWARDCELLn equal to 5 - n, so COMMONREWARDCELL4 is
/// 1.
/// </summary>
public class AeLoginBonusRewardLine
{
	public const int POINTREWARDCELL	= 0;
	public const int COMMONREWARDCELL4	= 1;
	public const int COMMONREWARDCELL3	= 2;
	public const int COMMONREWARDCELL2	= 3;
	public const int COMMONREWARDCELL1	= 4;
}
