/*
 * Declares twenty-three consecutive named integer constants, 0 through 22. Entries 0 to 21 repeat
 * the Cook cell class exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_Cook
{
	public const int LISTFRAME_COOK3 = 0;
	public const int LISTFRAME_COOK2 = 1;
	public const int LISTFRAME_COOK1 = 2;
	public const int LISTFRAME5 = 3;
	public const int LISTFRAME4 = 4;
	public const int LISTFRAME3 = 5;
	public const int LISTFRAME2 = 6;
	public const int LISTFRAME1 = 7;
	public const int COOKPOS = 8;
	public const int TIME = 9;
	public const int TIMEFONT = 10;
	/// <summary>
	/// FOODPOSn equals 15 minus n, so FOODPOS4 is 11 and FOODPOS1 is 14.
	/// </summary>
	public const int FOODPOS4 = 11;
	public const int FOODPOS3 = 12;
	public const int FOODPOS2 = 13;
	public const int FOODPOS1 = 14;
	public const int NO = 15;
	public const int NOFONT = 16;
	public const int NEWMARK = 17;
	public const int COOKINGEFFECT = 18;
	public const int NAME = 19;
	public const int TYPE = 20;
	public const int TAPAREA = 21;
	/// <summary>
	/// COOKLIST2 is the only addition to the Cook cell layout, one past TAPAREA.
	/// </summary>
	public const int COOKLIST2 = 22;
}
