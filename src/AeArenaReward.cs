/*
 * Declares eighteen int constants numbered 0 to 17 without gaps, from POINTFRAME to SCROLLBAR.
 */
using UnityEngine;

public class AeArenaReward
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int POINTFRAME = 0;
	public const int RANKFONT = 1;
	public const int POINTFONT = 2;
	public const int POINT = 3;
	public const int FRAMEBLACK = 4;
	public const int FRAMEB = 5;
	public const int FRAMEU = 6;
	public const int ALLGETBTN = 7;
	public const int TAB2 = 8;
	/// <summary>
	/// TAB1 and TABNAME1 come after TAB2 and TABNAME2, so they take the higher values 9 and 11.
	/// </summary>
	public const int TAB1 = 9;
	public const int TABNAME2 = 10;
	public const int TABNAME1 = 11;
	public const int TITLEBASE1 = 12;
	public const int TITLEBASE2 = 13;
	public const int LISTTITLE = 14;
	public const int INFO = 15;
	public const int LISTAREA = 16;
	public const int SCROLLBAR = 17;
}
