/*
 * Names 46 integer indices, 0 through 45, sharing slots 0 to 22 with the other AeSortFilter
 * classes. Six sort buttons follow at 23 to 28, one more than the arms panels have, so
 * CATEGORY_ORDER is 29. Besides the favorite and type groups, it has two single-option groups,
 * damage and custom, each written as the option followed by its category.
 */
using UnityEngine;

public class AeSortFilter_GG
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
	public const int SORTBTNMAXHP = 23;
	public const int SORTBTNTYPE = 24;
	public const int SORTBTNRANK = 25;
	public const int SORTBTNLV = 26;
	public const int SORTBTNNAME = 27;
	public const int SORTBTNID = 28;
	public const int CATEGORY_ORDER = 29;
	/// <summary>
	/// STATSELECTk is 34 - k and, further down, SORTTYPEk is 44 - k, so STATSELECT0 is 34 and
	/// SORTTYPE0 is 44.
	/// </summary>
	public const int STATSELECT4 = 30;
	public const int STATSELECT3 = 31;
	public const int STATSELECT2 = 32;
	public const int STATSELECT1 = 33;
	public const int STATSELECT0 = 34;
	public const int CATEGORY_FAVORITE = 35;
	public const int SORTDAMAGE = 36;
	public const int CATEGORY_DAMAGE = 37;
	public const int SORTCUSTOM = 38;
	public const int CATEGORY_CUSTOM = 39;
	public const int SORTTYPE4 = 40;
	public const int SORTTYPE3 = 41;
	public const int SORTTYPE2 = 42;
	public const int SORTTYPE1 = 43;
	public const int SORTTYPE0 = 44;
	public const int CATEGORY_TYPE = 45;
}
