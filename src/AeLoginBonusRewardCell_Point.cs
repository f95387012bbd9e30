/// <summary>
/// Declares thirteen constants numbered 0 to 12 in declaration order.
/// </summary>
public class AeLoginBonusRewardCell_Point
{
	public const int POINTREWARDCELL3	= 0;
	public const int POINTREWARDCELL2	= 1;
	public const int POINTREWARDCELL1	= 2;
	public const int POINTREWARDNAME	= 3;
	public const int POINTREWARDICON	= 4;
	/// <summary>
	/// REWARD_1 to REWARD_1000 run consecutively from 5 to 8, so REWARD_1 + 3 equals REWARD_1000.
	/// </summary>
	public const int REWARD_1			= 5;
	public const int REWARD_10			= 6;
	public const int REWARD_100			= 7;
	public const int REWARD_1000		= 8;
	public const int REWARDMARK			= 9;
	/// <summary>
	/// REWARDCELLNUMON is 10 here against 2 in AeLoginBonusRewardCell_Common.
	/// </summary>
	public const int REWARDCELLNUMON	= 10;
	public const int REWARDCELLNUMOFF	= 11;
	public const int CHECKICON			= 12;
}
