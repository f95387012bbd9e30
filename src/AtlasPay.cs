/*
 * Names 21 integer constants, 0 to 20, in character-code order of their names. PAYBASE1 is 0 and
 * PAYBASE2_1 to PAYBASE2_3 are 1 to 3, with PAYBASEGRADATION at 4 because digits sort before
 * letters.
 */
using UnityEngine;

public class AtlasPay
{
	public const int PAYBASE1					= 0;
	public const int PAYBASE2_1					= 1;
	public const int PAYBASE2_2					= 2;
	public const int PAYBASE2_3					= 3;
	public const int PAYBASEGRADATION			= 4;
	public const int PAYBUYBTN					= 5;
	public const int PAYCELL					= 6;
	public const int PAYDECOPARTS1				= 7;
	public const int PAYDECOPARTS2				= 8;
	public const int PAYFONT2					= 9;
	public const int PAYLAWFONT1				= 10;
	public const int PAYLAWFONT2				= 11;
	public const int PAYLINE1					= 12;
	public const int PAYLINE2					= 13;
	public const int PAYSHADOW					= 14;
	public const int PAYSTAR					= 15;
	public const int PAYTITLE1					= 16;
	public const int PAYTITLE2					= 17;
	public const int RECOMMENDTAG1				= 18;
	public const int RECOMMENDTAG2				= 19;
	public const int YELLOW						= 20;
}
