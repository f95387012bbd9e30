/*
 * PARTNERPOSn is n - 1, counting up, which is the reverse of the order in AeSortieBattleMemberPos.
 */
using UnityEngine;

public class AeSortieBattlePartnerPos
{
	public const int PARTNERPOS1 = 0;
	public const int PARTNERPOS2 = 1;
	public const int PARTNERPOS3 = 2;
	public const int PARTNERPOS4 = 3;
	public const int PARTNERPOS5 = 4;
	public const int PARTNERPOS6 = 5;
}
