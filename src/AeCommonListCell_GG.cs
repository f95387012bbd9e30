/*
 * Declares twenty-six consecutive named integer constants, 0 through 25.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListCell_GG
{
	/// <summary>
	/// LISTFRAMEn equals 3 minus n, so LISTFRAME3 is 0 and LISTFRAME1 is 2.
	/// </summary>
	public const int LISTFRAME3 = 0;
	public const int LISTFRAME2 = 1;
	public const int LISTFRAME1 = 2;
	public const int GGPOS = 3;
	public const int LVMAX = 4;
	/// <summary>
	/// Here LVMAX is 4 and NOFONT is 5, but the Line_GG class has them the other way round, so the
	/// two layouts differ from index 4 onward.
	/// </summary>
	public const int NOFONT = 5;
	public const int LVFONT = 6;
	/// <summary>
	/// RANKn equals 6 plus n, so RANK1 is 7 and RANK8 is 14.
	/// </summary>
	public const int RANK1 = 7;
	public const int RANK2 = 8;
	public const int RANK3 = 9;
	public const int RANK4 = 10;
	public const int RANK5 = 11;
	public const int RANK6 = 12;
	public const int RANK7 = 13;
	public const int RANK8 = 14;
	public const int NEWMARK = 15;
	public const int SOZAIONLYNAME = 16;
	public const int NO = 17;
	public const int LV = 18;
	public const int ONLYNAME = 19;
	public const int MODELNO = 20;
	public const int ROBOTTYPE_ICON = 21;
	public const int SKILLBASE = 22;
	public const int SKILLDETAIL = 23;
	public const int NAME = 24;
	public const int TAPAREA = 25;
}
