/*
 * MISSIONn is 4 - n, so MISSION01 is 3, and MISSIONTEXT takes 4.
 */
using UnityEngine;

public class AeSortieBattleTop
{
	public const int MISSION04 = 0;
	public const int MISSION03 = 1;
	public const int MISSION02 = 2;
	public const int MISSION01 = 3;
	public const int MISSIONTEXT = 4;
}
