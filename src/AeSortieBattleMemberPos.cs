/*
 * MEMBERPOSn is 6 - n, with the highest number at 0, so MEMBERPOS2 is 4.
 */
using UnityEngine;

public class AeSortieBattleMemberPos
{
	public const int MEMBERPOS6 = 0;
	public const int MEMBERPOS5 = 1;
	public const int MEMBERPOS4 = 2;
	public const int MEMBERPOS3 = 3;
	public const int MEMBERPOS2 = 4;
	public const int MEMBERPOS1 = 5;
}
