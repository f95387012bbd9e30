/*
 * Declares three int constants counting up from 0, with CIRCLE2 before CIRCLE1 and NEXTBTN at 2.
 */
using UnityEngine;

public class AeArenaResultNextBtn
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int CIRCLE2 = 0;
	public const int CIRCLE1 = 1;
	public const int NEXTBTN = 2;
}
