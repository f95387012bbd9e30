/*
 * Eight integer constants, 0 through 7, each tagged by the name in its trailing comment; no state
 * or methods.
 */
using UnityEngine;

public class AeEventLoginBonusRewardCell
{
	/// <summary>
	/// Cell numbers fall as the values rise: pointRewardCell3 is 0 and pointRewardCell1 is 2.
	/// </summary>
	public const int POINTREWARDCELL3 = 0; // pointRewardCell3
	public const int POINTREWARDCELL2 = 1; // pointRewardCell2
	public const int POINTREWARDCELL1 = 2; // pointRewardCell1
	public const int POINTREWARDNAME = 3; // pointRewardNAME
	public const int POINTREWARDICON = 4; // pointRewardICON
	public const int REWARDITEMNUM = 5; // rewardItemNUM
	public const int REWARDCELLNUM = 6; // rewardCellNUM
	public const int CHECKICON = 7; // checkIcon
}
