/*
 * PAGEn is n - 1, and the three PAGEMARKER1_ members reuse those same values, 0 to 2, before
 * PAGEMARKER2 and PAGEMARKER3 continue at 3 and 4.
 */
using UnityEngine;

public class AeSortieBattlePartnerPageMarker
{
	public const int PAGE1 = 0;
	public const int PAGE2 = 1;
	public const int PAGE3 = 2;
	public const int PAGEMARKER1_1 = 0;
	public const int PAGEMARKER1_2 = 1;
	public const int PAGEMARKER1_3 = 2;
	public const int PAGEMARKER2 = 3;
	public const int PAGEMARKER3 = 4;
}
