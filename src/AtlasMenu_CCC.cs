/*
 * Names 20 integer constants, 0 to 19, numbered in the character-code order of their names.
 * PUSHMARK, REPAIRMARK and SIDEMENU01 have the same values, 0 to 2, as in AtlasMenu_Side, but
 * STANDBYMARK is 19 here and 12 there, so the two classes cannot be swapped.
 */
using UnityEngine;

public class AtlasMenu_CCC
{
	public const int PUSHMARK					= 0;
	public const int REPAIRMARK					= 1;
	public const int SIDEMENU01					= 2;
	public const int SIDEMENU03					= 3;
	public const int SIDEMENU04					= 4;
	public const int SIDEMENU05					= 5;
	public const int SIDEMENU06					= 6;
	public const int SIDEMENU07					= 7;
	public const int SORTIEBUTTON				= 8;
	public const int SORTIEBUTTON1				= 9;
	public const int SORTIEBUTTON2				= 10;
	public const int SORTIEBUTTON3				= 11;
	public const int SORTIEBUTTON4				= 12;
	public const int SORTIEBUTTON5				= 13;
	public const int SORTIEBUTTON6				= 14;
	public const int SORTIEBUTTON7				= 15;
	public const int SORTIEBUTTONH				= 16;
	public const int SORTIEBUTTONH2				= 17;
	public const int SORTIEBUTTONH3				= 18;
	public const int STANDBYMARK				= 19;
}
