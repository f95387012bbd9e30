/*
 * Names 42 integer indices, 0 through 41, with the same values as AeSortFilter_GG through
 * CATEGORY_FAVORITE (35). There are no damage or custom groups, so the type group follows straight
 * after: SORTTYPEk is 40 - k here, against 44 - k in AeSortFilter_GG.
 */
using UnityEngine;

public class AeSortFilter_Girls
{
	public const int BLACK = 0;
	public const int WINFRAME4 = 1;
	public const int WINFRAME3 = 2;
	public const int WINFRAME2 = 3;
	public const int WINFRAME1 = 4;
	public const int WINEDGE2 = 5;
	public const int WINEDGE1 = 6;
	public const int RESETBUTTONFRAME3 = 7;
	public const int RESETBUTTONFRAME2 = 8;
	public const int RESETBUTTONFRAME1 = 9;
	public const int RESETBUTTONFONT = 10;
	public const int RESETBTN = 11;
	public const int CANCELBUTTONFRAME3 = 12;
	public const int CANCELBUTTONFRAME2 = 13;
	public const int CANCELBUTTONFRAME1 = 14;
	public const int CANCELBUTTONFONT = 15;
	public const int CANCELBTN = 16;
	public const int UPDATEBUTTONFRAME3 = 17;
	public const int UPDATEBUTTONFRAME2 = 18;
	public const int UPDATEBUTTONFRAME1 = 19;
	public const int UPDATEBUTTONFONT = 20;
	public const int UPDATEBTN = 21;
	public const int SORTBTNSWITCH = 22;
	/// <summary>
	/// Among the six sort buttons, only this slot differs in name from AeSortFilter_GG, where 23 is
	/// SORTBTNMAXHP; TYPE, RANK, LV, NAME and ID keep the same values, 24 to 28.
	/// </summary>
	public const int SORTBTNSE = 23;
	public const int SORTBTNTYPE = 24;
	public const int SORTBTNRANK = 25;
	public const int SORTBTNLV = 26;
	public const int SORTBTNNAME = 27;
	public const int SORTBTNID = 28;
	public const int CATEGORY_ORDER = 29;
	public const int STATSELECT4 = 30;
	public const int STATSELECT3 = 31;
	public const int STATSELECT2 = 32;
	public const int STATSELECT1 = 33;
	public const int STATSELECT0 = 34;
	public const int CATEGORY_FAVORITE = 35;
	public const int SORTTYPE4 = 36;
	public const int SORTTYPE3 = 37;
	public const int SORTTYPE2 = 38;
	public const int SORTTYPE1 = 39;
	public const int SORTTYPE0 = 40;
	public const int CATEGORY_TYPE = 41;
}
