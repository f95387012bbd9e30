/*
 * Declares twenty-five consecutive named integer constants, 0 through 24. It follows the GG cell
 * class only in part: two entries swap places, and there is no SKILLBASE or SKILLDETAIL.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_GG
{
	public const int LISTFRAME3 = 0;
	public const int LISTFRAME2 = 1;
	public const int LISTFRAME1 = 2;
	public const int GGPOS = 3;
	/// <summary>
	/// NOFONT is 4 and LVMAX is 5 here, the reverse of the GG cell class.
	/// </summary>
	public const int NOFONT = 4;
	public const int LVMAX = 5;
	public const int LVFONT = 6;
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
	/// <summary>
	/// Without the two skill entries, NAME is 22 and TAPAREA is 23, where the GG cell class has 24
	/// and 25. GGLIST2 therefore takes 24, the value that class gives NAME.
	/// </summary>
	public const int NAME = 22;
	public const int TAPAREA = 23;
	public const int GGLIST2 = 24;
}
