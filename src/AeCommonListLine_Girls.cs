/*
 * Declares forty-three consecutive named integer constants, 0 through 42. Entries 0 to 37 repeat
 * the Girls cell class exactly, and a run of five numbered entries follows.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_Girls
{
	public const int ATTACKTYPE_GIRLSFRAME = 0;
	public const int GIRLSICON = 1;
	public const int PARAMETERBASE = 2;
	public const int ATTACKTYPE_ICON = 3;
	public const int INACTIVE = 4;
	public const int SELECTFRAME = 5;
	public const int PARAMETERSE = 6;
	public const int STAHOLE = 7;
	/// <summary>
	/// STACHIPn equals 7 plus n, so STACHIP1 is 8 and STACHIP5 is 12.
	/// </summary>
	public const int STACHIP1 = 8;
	public const int STACHIP2 = 9;
	public const int STACHIP3 = 10;
	public const int STACHIP4 = 11;
	public const int STACHIP5 = 12;
	public const int LVMAX = 13;
	public const int PARAMETERLV = 14;
	public const int LVTEXT = 15;
	public const int PARAMETERNO = 16;
	public const int NOTEXT = 17;
	public const int PARAMETERRANK = 18;
	/// <summary>
	/// RANKn equals 18 plus n, so RANK1 is 19 and RANK8 is 26.
	/// </summary>
	public const int RANK1 = 19;
	public const int RANK2 = 20;
	public const int RANK3 = 21;
	public const int RANK4 = 22;
	public const int RANK5 = 23;
	public const int RANK6 = 24;
	public const int RANK7 = 25;
	public const int RANK8 = 26;
	public const int PARAMETERMAX = 27;
	public const int LOCKMARK = 28;
	public const int DRAFTCROWN = 29;
	public const int DRAFTNUM = 30;
	public const int FINDMARK = 31;
	public const int FINDNUM = 32;
	public const int NEW = 33;
	public const int TEAMSELECTED = 34;
	public const int LEADERMARK = 35;
	public const int SELECTMATERIAL = 36;
	public const int TAPAREA = 37;
	/// <summary>
	/// GIRLSLIST starts at 2 and counts up, with GIRLSLISTn equal to 36 plus n: GIRLSLIST2 is 38
	/// and GIRLSLIST6 is 42. There is no GIRLSLIST1 entry.
	/// </summary>
	public const int GIRLSLIST2 = 38;
	public const int GIRLSLIST3 = 39;
	public const int GIRLSLIST4 = 40;
	public const int GIRLSLIST5 = 41;
	public const int GIRLSLIST6 = 42;
}
