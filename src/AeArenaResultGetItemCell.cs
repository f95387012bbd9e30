/*
 * Declares five int constants numbered 0 to 4, from ICONFRAME to NEW, with ICONFRAMEADD at 3
 * rather than next to ICONFRAME.
 */
using UnityEngine;

public class AeArenaResultGetItemCell
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int ICONFRAME = 0;
	public const int ITEMICON = 1;
	public const int RANKSTAR = 2;
	public const int ICONFRAMEADD = 3;
	public const int NEW = 4;
}
