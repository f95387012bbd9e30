/*
 * Declares IN and LOOP as 0 and 1, then BASE through RANK as 0 to 10. These are the same names and
 * values as in AeArenaResultA, AeArenaResultC and AeArenaResultD.
 */
using UnityEngine;

public class AeArenaResultS
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int IN = 0;
	public const int LOOP = 1;
	public const int BASE = 0;
	public const int CIRCLER02 = 1;
	public const int CIRCLER01 = 2;
	public const int RESULTWINDOWC = 3;
	public const int RESULTWINDOWL = 4;
	public const int RESULTWINDOWR = 5;
	public const int RESULTLINE = 6;
	public const int RESULTWINFRAMEB = 7;
	public const int RESULTWINFRAMET = 8;
	public const int HYOUKA = 9;
	public const int RANK = 10;
}
