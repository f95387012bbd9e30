/// <summary>
/// Declares 46 constants numbered 0 to 45 in declaration order. Base and button values come first,
/// then the numbered RETURNBUTTON and CONDITION groups, then two _PUSH variants and a run of single
/// entries ending at EXPUP.
/// </summary>
public class AeMenu_Top
{
	public const int TOPBASE02		= 0;
	public const int TOPBASE01		= 1;
	public const int RESOURCEBUTTON		= 2;
	public const int STARBADGEBUTTON		= 3;
	public const int RETURNBUTTON		= 4;
	public const int MENUMESSAGE		= 5;
	public const int MENUBUTTON		= 6;
	public const int CCCBUTTON		= 7;
	/// <summary>
	/// RETURNBUTTONa_b runs row by row. Row 1 has two entries (8 and 9), and rows 2 to 4 have four
	/// each, ending at RETURNBUTTON4_4 = 21.
	/// </summary>
	public const int RETURNBUTTON1_1	= 8;
	public const int RETURNBUTTON1_2	= 9;
	public const int RETURNBUTTON2_1	= 10;
	public const int RETURNBUTTON2_2	= 11;
	public const int RETURNBUTTON2_3	= 12;
	public const int RETURNBUTTON2_4	= 13;
	public const int RETURNBUTTON3_1	= 14;
	public const int RETURNBUTTON3_2	= 15;
	public const int RETURNBUTTON3_3	= 16;
	public const int RETURNBUTTON3_4	= 17;
	public const int RETURNBUTTON4_1	= 18;
	public const int RETURNBUTTON4_2	= 19;
	public const int RETURNBUTTON4_3	= 20;
	public const int RETURNBUTTON4_4	= 21;
	public const int BUTTONW01		= 22;
	public const int COOKEFFECTON		= 23;
	public const int COOKEFFECTBAR		= 24;
	/// <summary>
	/// CONDITIONn_1 equals 29 - n, so CONDITION4_1 is 25 and CONDITION1_1 is 28.
	/// </summary>
	public const int CONDITION4_1		= 25;
	public const int CONDITION3_1		= 26;
	public const int CONDITION2_1		= 27;
	public const int CONDITION1_1		= 28;
	/// <summary>
	/// MENUMESSAGE_PUSH and MENUBUTTON_PUSH are their base values plus 24: 5 gives 29 and 6 gives
	/// 30.
	/// </summary>
	public const int MENUMESSAGE_PUSH	= 29;
	public const int MENUBUTTON_PUSH	= 30;
	public const int LV		= 31;
	public const int NAME		= 32;
	public const int SG		= 33;
	public const int GG		= 34;
	public const int STARBATCH		= 35;
	public const int GRAVITON		= 36;
	public const int PHOTON		= 37;
	public const int RAREMETAL		= 38;
	public const int NANOMACHINE		= 39;
	public const int CREDITS		= 40;
	public const int COOKINGEFFECTTIME	= 41;
	public const int COOKINGEFFECTTEXT	= 42;
	public const int SPECIALEFFECTBASE	= 43;
	public const int SPECIALEFFECTICON	= 44;
	public const int EXPUP	= 45;
}
