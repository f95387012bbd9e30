/*
 * Names 41 integer indices, 0 through 40, equal to AeSortFilter_Arms for every member through
 * CATEGORY_ORDER (28). It has no STATSELECT or CATEGORY_FAVORITE group, so the type and element
 * groups start six places earlier than in that class.
 */
using UnityEngine;

public class AeSortFilter_ArmsBuild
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
	public const int SORTBTNRANGE = 23;
	public const int SORTBTNRANK = 24;
	public const int SORTBTNDPS = 25;
	public const int SORTBTNNAME = 26;
	public const int SORTBTNID = 27;
	public const int CATEGORY_ORDER = 28;
	/// <summary>
	/// The suffix counts down as the value counts up: SORTTYPEk is 33 - k and SORTELEMENTk is 39 -
	/// k, so SORTELEMENT2 is 37 here but 43 in AeSortFilter_Arms.
	/// </summary>
	public const int SORTTYPE4 = 29;
	public const int SORTTYPE3 = 30;
	public const int SORTTYPE2 = 31;
	public const int SORTTYPE1 = 32;
	public const int SORTTYPE0 = 33;
	public const int CATEGORY_TYPE = 34;
	public const int SORTELEMENT4 = 35;
	public const int SORTELEMENT3 = 36;
	public const int SORTELEMENT2 = 37;
	public const int SORTELEMENT1 = 38;
	public const int SORTELEMENT0 = 39;
	public const int CATEGORY_ELEMENT = 40;
}
