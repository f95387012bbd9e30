/*
 * Declares one int constant, BG, with the value 0.
 */
using UnityEngine;

public class AeArenaResultBg
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int BG = 0;
}
