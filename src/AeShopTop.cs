/*
 * Names 18 integer indices, 0 through 17. A star group sits at 0 to 9, and an arena group at 10 to
 * 15 repeats its window, icon, number, button, badge font, button order without the pay slots;
 * LIST and POPUPWIN close the run.
 */
using UnityEngine;

public class AeShopTop
{
	public const int STARWIN = 0;
	public const int STARICON = 1;
	public const int STARPAYFONT3 = 2;
	public const int STARPAYFONT2 = 3;
	public const int STARPAYFONT1 = 4;
	public const int STARPAYNUM = 5;
	public const int STARNUM = 6;
	public const int BUYBTN = 7;
	public const int BADGEFONT = 8;
	public const int BUYBUTTON = 9;
	public const int ARENAWIN = 10;
	public const int ARENAICON = 11;
	public const int ARENANUM = 12;
	public const int ARENABTN = 13;
	public const int ARENABADGEFONT = 14;
	public const int ARENABUTTON = 15;
	public const int LIST = 16;
	public const int POPUPWIN = 17;
}
