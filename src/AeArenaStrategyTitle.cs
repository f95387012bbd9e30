/*
 * Declares three int constants, RESULTLINE, QUESTTITLE and QUESTCATEGORY, numbered 0 to 2.
 */
using UnityEngine;

public class AeArenaStrategyTitle
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int RESULTLINE = 0;
	public const int QUESTTITLE = 1;
	public const int QUESTCATEGORY = 2;
}
