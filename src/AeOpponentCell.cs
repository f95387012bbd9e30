/*
 * Declares int constants numbered 0 to 17 without gaps, from LISTCELL6 to NAMETEXT.
 */
using UnityEngine;

/// <summary>
/// LISTCELLn counts down as 6 minus n, so LISTCELL6 is 0 and LISTCELL1 is 5. The TEXT constants at
/// 13 to 17 come after the related entries at 6 to 12.
/// </summary>
public class AeOpponentCell
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int LISTCELL6 = 0;
	public const int LISTCELL5 = 1;
	public const int LISTCELL4 = 2;
	public const int LISTCELL3 = 3;
	public const int LISTCELL2 = 4;
	public const int LISTCELL1 = 5;
	public const int COMBATPOWER = 6;
	public const int RATINGPOINT = 7;
	public const int RANKTOP = 8;
	public const int RANK = 9;
	public const int LVFONT = 10;
	public const int SG = 11;
	public const int WIN = 12;
	public const int COMBATPOWERTEXT = 13;
	public const int RATINGPOINTTEXT = 14;
	public const int RANKTEXT = 15;
	public const int LVTEXT = 16;
	public const int NAMETEXT = 17;
}
