/*
 * Declares forty-five consecutive named integer constants, 0 through 44. Entries 0 to 43 repeat
 * the GGHP cell class exactly, and one more index follows them.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_GGHP
{
	public const int LISTFRAME5 = 0;
	public const int LISTFRAME4 = 1;
	public const int LISTFRAME3 = 2;
	public const int LISTFRAME2 = 3;
	public const int LISTFRAME1 = 4;
	/// <summary>
	/// The HP frame and bar pairs count down in steps of two: HPFRAME3 is 5 and HPBAR3 is 6, while
	/// HPFRAME1 is 9 and HPBAR1 is 10.
	/// </summary>
	public const int HPFRAME3 = 5;
	public const int HPBAR3 = 6;
	public const int HPFRAME2 = 7;
	public const int HPBAR2 = 8;
	public const int HPFRAME1 = 9;
	public const int HPBAR1 = 10;
	public const int HP_MAXNUM = 11;
	public const int HP_NUM = 12;
	public const int GGPOS = 13;
	public const int GIRLSICON = 14;
	public const int GIRLSTEAM = 15;
	public const int NOFONT = 16;
	public const int LVMAX = 17;
	public const int LVFONT = 18;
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
	public const int NEWMARK = 27;
	public const int SOZAIONLYNAME = 28;
	public const int USE = 29;
	public const int ONLYNAME = 30;
	public const int MODELNO = 31;
	public const int NO = 32;
	public const int LV = 33;
	public const int ROBOTTYPE_ICON = 34;
	public const int NANOMACHINE = 35;
	public const int COSTNUM = 36;
	/// <summary>
	/// INACTIVEn equals 42 minus n, so INACTIVE5 is 37 and INACTIVE1 is 41.
	/// </summary>
	public const int INACTIVE5 = 37;
	public const int INACTIVE4 = 38;
	public const int INACTIVE3 = 39;
	public const int INACTIVE2 = 40;
	public const int INACTIVE1 = 41;
	public const int NAME = 42;
	public const int TAPAREA = 43;
	/// <summary>
	/// GGLIST2 is 44 here but 24 in the Line_GG class, so the name alone does not fix its value.
	/// </summary>
	public const int GGLIST2 = 44;
}
