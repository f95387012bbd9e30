/*
 * Declares thirty-five consecutive named integer constants, 0 through 34. Some numbered groups
 * count up and others count down.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListCell_EventGirls
{
	/// <summary>
	/// The LISTFRAME_EG entries count down, from LISTFRAME_EG3 at 0 to LISTFRAME_EG1 at 2.
	/// LISTFRAMEn then follows as 8 minus n.
	/// </summary>
	public const int LISTFRAME_EG3 = 0;
	public const int LISTFRAME_EG2 = 1;
	public const int LISTFRAME_EG1 = 2;
	public const int LISTFRAME5 = 3;
	public const int LISTFRAME4 = 4;
	public const int LISTFRAME3 = 5;
	public const int LISTFRAME2 = 6;
	public const int LISTFRAME1 = 7;
	public const int PARAMETERSE = 8;
	public const int STAHOLE = 9;
	/// <summary>
	/// STACHIP counts up, with STACHIPn equal to 9 plus n: STACHIP1 is 10 and STACHIP5 is 14.
	/// </summary>
	public const int STACHIP1 = 10;
	public const int STACHIP2 = 11;
	public const int STACHIP3 = 12;
	public const int STACHIP4 = 13;
	public const int STACHIP5 = 14;
	public const int ATTACKTYPE_GIRLSFRAME = 15;
	public const int GIRLSICON = 16;
	public const int GIRLSTEAM = 17;
	/// <summary>
	/// RANKn equals 17 plus n, so RANK1 is 18 and RANK8 is 25.
	/// </summary>
	public const int RANK1 = 18;
	public const int RANK2 = 19;
	public const int RANK3 = 20;
	public const int RANK4 = 21;
	public const int RANK5 = 22;
	public const int RANK6 = 23;
	public const int RANK7 = 24;
	public const int RANK8 = 25;
	public const int NO = 26;
	public const int NOFONT = 27;
	public const int LVMAX = 28;
	public const int LVFONT = 29;
	public const int LV = 30;
	public const int NEWMARK = 31;
	public const int ROBOTTYPE_ICON = 32;
	/// <summary>
	/// NAME and TAPAREA end the sequence at 33 and 34.
	/// </summary>
	public const int NAME = 33;
	public const int TAPAREA = 34;
}
