/*
 * Declares twenty-two consecutive named integer constants, 0 through 21.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListCell_Cook
{
	public const int LISTFRAME_COOK3 = 0;
	public const int LISTFRAME_COOK2 = 1;
	public const int LISTFRAME_COOK1 = 2;
	/// <summary>
	/// LISTFRAMEn equals 8 minus n, so LISTFRAME5 is 3 and LISTFRAME1 is 7.
	/// </summary>
	public const int LISTFRAME5 = 3;
	public const int LISTFRAME4 = 4;
	public const int LISTFRAME3 = 5;
	public const int LISTFRAME2 = 6;
	public const int LISTFRAME1 = 7;
	public const int COOKPOS = 8;
	public const int TIME = 9;
	public const int TIMEFONT = 10;
	/// <summary>
	/// FOODPOS counts down, with FOODPOSn equal to 15 minus n: FOODPOS4 is 11 and FOODPOS1 is 14.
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
}
