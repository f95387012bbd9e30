/*
 * Declares two int constants, CHIPBASE as 0 and CHIPADD as 1.
 */
using UnityEngine;

public class AeArenaResultGageChips
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int CHIPBASE = 0;
	public const int CHIPADD = 1;
}
