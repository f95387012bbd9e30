/*
 * Left arrows 1 to 3 take 0 to 2 and right arrows 1 to 3 take 3 to 5, the same order
 * AeSortieBattleMemberBase uses at 60 to 65; PAGEMARKER is 6.
 */
using UnityEngine;

public class AeSortieBattlePartnerTop
{
	public const int PARTNERSELECTARROWL1 = 0;
	public const int PARTNERSELECTARROWL2 = 1;
	public const int PARTNERSELECTARROWL3 = 2;
	public const int PARTNERSELECTARROWR1 = 3;
	public const int PARTNERSELECTARROWR2 = 4;
	public const int PARTNERSELECTARROWR3 = 5;
	public const int PAGEMARKER = 6;
}
