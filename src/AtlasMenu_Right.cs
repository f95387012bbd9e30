/*
 * Names eight integer constants, 0 to 7, in sorted name order; MULTIBATTLEFRAMEH is 4, right after
 * MULTIBATTLEFRAME, because a longer name with the same start sorts later.
 */
using UnityEngine;

public class AtlasMenu_Right
{
	public const int ARENAFRAME					= 0;
	public const int EVENTFRAME1				= 1;
	public const int EVENTFRAME2				= 2;
	public const int MULTIBATTLEFRAME			= 3;
	public const int MULTIBATTLEFRAMEH			= 4;
	public const int RIGHTMENUFRAME1			= 5;
	public const int RIGHTMENUFRAME2			= 6;
	public const int SCENARIOFRAME				= 7;
}
