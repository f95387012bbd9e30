/*
 * Names eight integer constants, 0 to 7, in sorted name order: the three MENU_BGBACK values take 0
 * to 2 and the five MENU_BGPARTS values follow from 3 to 7.
 */
using UnityEngine;

public class AtlasMenu_Bg
{
	public const int MENU_BGBACK1				= 0;
	public const int MENU_BGBACK2				= 1;
	public const int MENU_BGBACK3				= 2;
	public const int MENU_BGPARTS1				= 3;
	public const int MENU_BGPARTS2				= 4;
	public const int MENU_BGPARTS3				= 5;
	public const int MENU_BGPARTS4				= 6;
	public const int MENU_BGPARTS5				= 7;
}
