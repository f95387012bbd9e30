/*
 * Declares int constants numbered 0 to 20, with four numbered groups of icon frame, item icon,
 * number base and reward number placed in descending group order.
 */
using UnityEngine;

public class AeArenaRewardCell
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int GETBTN = 0;
	public const int NUMFRAME = 1;
	public const int COMMONLISTCELL = 2;
	public const int LISTFRAME1 = 3;
	/// <summary>
	/// Each group takes four slots, so ICONFRAMEn is 20 minus 4n and REWARDNUMn is 23 minus 4n.
	/// Group 4 starts at 4, group 1 ends at 19, and NUM takes 20.
	/// </summary>
	public const int ICONFRAME4 = 4;
	public const int ITEMICON4 = 5;
	public const int NUMBASE4 = 6;
	public const int REWARDNUM4 = 7;
	public const int ICONFRAME3 = 8;
	public const int ITEMICON3 = 9;
	public const int NUMBASE3 = 10;
	public const int REWARDNUM3 = 11;
	public const int ICONFRAME2 = 12;
	public const int ITEMICON2 = 13;
	public const int NUMBASE2 = 14;
	public const int REWARDNUM2 = 15;
	public const int ICONFRAME1 = 16;
	public const int ITEMICON1 = 17;
	public const int NUMBASE1 = 18;
	public const int REWARDNUM1 = 19;
	public const int NUM = 20;
}
