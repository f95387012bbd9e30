/*
 * Declares a single int constant, GETGG, equal to 0.
 */
using UnityEngine;

public class AeArenaResultGetGGFlow
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int GETGG = 0;
}
