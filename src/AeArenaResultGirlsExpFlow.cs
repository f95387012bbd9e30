/*
 * Declares IN and LOOP as 0 and 1 and, in a separate run, six cell constants where
 * RESULTCELL_GIRLSn equals n minus 1. These range from 0 for GIRLS1 to 5 for GIRLS6.
 */
using UnityEngine;

public class AeArenaResultGirlsExpFlow
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int IN = 0;
	public const int LOOP = 1;
	public const int RESULTCELL_GIRLS1 = 0;
	public const int RESULTCELL_GIRLS2 = 1;
	public const int RESULTCELL_GIRLS3 = 2;
	public const int RESULTCELL_GIRLS4 = 3;
	public const int RESULTCELL_GIRLS5 = 4;
	public const int RESULTCELL_GIRLS6 = 5;
}
