/// <summary>
/// Declares five constants, 0 to 4; same-named ones in AeLoginBonusRewardCell_Point carry other
/// values.
/// </summary>
public class AeLoginBonusRewardCell_Common
{
	public const int COMMONREWARDCELL	= 0;
	public const int COMMONREWARDICON	= 1;
	public const int REWARDCELLNUMON	= 2;
	public const int REWARDCELLNUMOFF	= 3;
	public const int CHECKICON			= 4;
}
