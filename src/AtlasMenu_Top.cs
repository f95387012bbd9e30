/*
 * Names 21 integer constants, 0 to 20, numbered in the character-code order of their names.
 * PUSHMARK is 13 here but 0 in AtlasMenu_CCC and AtlasMenu_Side. CCCBUTTONBASE and CCCBUTTONFONT
 * come after CCCBUTTON4 because digits sort before letters.
 */
using UnityEngine;

public class AtlasMenu_Top
{
	public const int CCCBUTTON1					= 0;
	public const int CCCBUTTON2					= 1;
	public const int CCCBUTTON3					= 2;
	public const int CCCBUTTON4					= 3;
	public const int CCCBUTTONBASE				= 4;
	public const int CCCBUTTONFONT				= 5;
	public const int CONDITION_1				= 6;
	public const int CONDITION_2				= 7;
	public const int CONDITION_3				= 8;
	public const int COOKBAR					= 9;
	public const int COOKEFFECT					= 10;
	public const int MENUBUTTON					= 11;
	public const int MENUMESSAGE				= 12;
	public const int PUSHMARK					= 13;
	public const int RETURNBUTTON				= 14;
	public const int SPECIALEFFECTBASE			= 15;
	public const int SPECIALEFFECTICON1			= 16;
	public const int SPECIALEFFECTICON2			= 17;
	public const int SPECIALEFFECTICON3			= 18;
	public const int TOPBASE01					= 19;
	public const int TOPBASE02					= 20;
}
