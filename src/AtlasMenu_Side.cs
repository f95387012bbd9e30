/*
 * Names 13 integer constants, 0 to 12, in character-code order. SIDEMENU01 is 2 and the SIDEMENUB
 * series starts at 3 because 0 sorts before B, with SIDEMENUBH and SIDEMENUBH2 after SIDEMENUB7.
 */
using UnityEngine;

public class AtlasMenu_Side
{
	public const int PUSHMARK					= 0;
	public const int REPAIRMARK					= 1;
	public const int SIDEMENU01					= 2;
	public const int SIDEMENUB1					= 3;
	public const int SIDEMENUB2					= 4;
	public const int SIDEMENUB3					= 5;
	public const int SIDEMENUB4					= 6;
	public const int SIDEMENUB5					= 7;
	public const int SIDEMENUB6					= 8;
	public const int SIDEMENUB7					= 9;
	public const int SIDEMENUBH					= 10;
	public const int SIDEMENUBH2				= 11;
	public const int STANDBYMARK				= 12;
}
