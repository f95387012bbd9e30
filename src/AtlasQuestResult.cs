/*
 * Names 28 integer constants, 0 to 27, in character-code order of their names, with no methods or
 * state.
 */
using UnityEngine;

public class AtlasQuestResult
{
	public const int BASICREWARD1				= 0;
	public const int BASICREWARD2				= 1;
	public const int BASICREWARD3				= 2;
	public const int BASICREWARD4				= 3;
	public const int BLACK						= 4;
	public const int CIRCLE						= 5;
	public const int FONTL01					= 6;
	public const int FONTM03					= 7;
	public const int FONTM05					= 8;
	public const int FONTM06					= 9;
	public const int FONTM07					= 10;
	public const int FONTM08					= 11;
	public const int FONTM09					= 12;
	public const int FONTS03					= 13;
	public const int FONTS04					= 14;
	public const int FONTS06					= 15;
	public const int ICONFRAME01				= 16;
	public const int NEXTBTN					= 17;
	/// <summary>
	/// RANKSTAR1 to RANKSTAR6 are 18 to 23 here but 27 to 32 in AtlasProbeResult, so a star value
	/// must be taken from the same class it is used with. Within this class, RANKSTAR1 + (n − 1)
	/// gives RANKSTARn for n from 1 to 6.
	/// </summary>
	public const int RANKSTAR1					= 18;
	public const int RANKSTAR2					= 19;
	public const int RANKSTAR3					= 20;
	public const int RANKSTAR4					= 21;
	public const int RANKSTAR5					= 22;
	public const int RANKSTAR6					= 23;
	public const int RESULTBASE					= 24;
	public const int RESULTBASELINE1			= 25;
	public const int RESULTBASELINE2			= 26;
	public const int RESULTLINE1				= 27;
}
