/*
 * Declares int constants numbered 0 to 37 without gaps. BLACK is 0, the nine BASE entries take 1
 * to 9 and the five OK button entries take 10 to 14. The belt and basic font entries take 15 to
 * 18, followed by four numbered reward groups and three text constants at 35 to 37.
 */
using UnityEngine;

public class AeArenaRewardDialog
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int BLACK = 0;
	public const int BASE_B = 1;
	public const int BASE_LB = 2;
	public const int BASE_RB = 3;
	public const int BASE_R = 4;
	public const int BASE_C = 5;
	public const int BASE_L = 6;
	public const int BASE_RT = 7;
	public const int BASE_LT = 8;
	public const int BASE_T = 9;
	public const int OKBTNR = 10;
	public const int OKBTNC = 11;
	public const int OKBTNL = 12;
	public const int OKBTNFONT = 13;
	public const int OKBTN = 14;
	public const int REWARDBELTR = 15;
	public const int REWARDBELTC = 16;
	public const int REWARDBELTL = 17;
	public const int REWARDFONTBASIC = 18;
	/// <summary>
	/// The groups run from 4 down to 1 in blocks of four, so ICONFRAMEn is 35 minus 4n and
	/// REWARDNUMn is 38 minus 4n. ICONFRAME4 is 19 and REWARDNUM1 is 34, which is the layout of
	/// AeArenaRewardCell shifted up by 15.
	/// </summary>
	public const int ICONFRAME4 = 19;
	public const int ITEMICON4 = 20;
	public const int NUMBASE4 = 21;
	public const int REWARDNUM4 = 22;
	public const int ICONFRAME3 = 23;
	public const int ITEMICON3 = 24;
	public const int NUMBASE3 = 25;
	public const int REWARDNUM3 = 26;
	public const int ICONFRAME2 = 27;
	public const int ITEMICON2 = 28;
	public const int NUMBASE2 = 29;
	public const int REWARDNUM2 = 30;
	public const int ICONFRAME1 = 31;
	public const int ITEMICON1 = 32;
	public const int NUMBASE1 = 33;
	public const int REWARDNUM1 = 34;
	public const int CAUTION = 35;
	public const int CONFIRM = 36;
	public const int REWARDTEXT = 37;
}
