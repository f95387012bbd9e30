/*
 * Names 47 integer indices, 0 through 46. Slots 0 to 21 hold the backdrop, frame and edge pieces
 * and three buttons of five slots each (frame 3, 2, 1, font, button), laid out the same way in all
 * four AeSortFilter classes. After that, each group lists its options and then closes with a
 * CATEGORY_ constant: the sort buttons end with CATEGORY_ORDER at 28, followed by three
 * five-option groups.
 */
using UnityEngine;

public class AeSortFilter_Arms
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
	/// Numbered options count down as the values count up, so STATSELECTk is 33 - k: STATSELECT4 is
	/// 29 and STATSELECT0 is 33. In the same way, SORTTYPEk is 39 - k and SORTELEMENTk is 45 - k.
	/// </summary>
	public const int STATSELECT4 = 29;
	public const int STATSELECT3 = 30;
	public const int STATSELECT2 = 31;
	public const int STATSELECT1 = 32;
	public const int STATSELECT0 = 33;
	public const int CATEGORY_FAVORITE = 34;
	public const int SORTTYPE4 = 35;
	public const int SORTTYPE3 = 36;
	public const int SORTTYPE2 = 37;
	public const int SORTTYPE1 = 38;
	public const int SORTTYPE0 = 39;
	public const int CATEGORY_TYPE = 40;
	public const int SORTELEMENT4 = 41;
	public const int SORTELEMENT3 = 42;
	public const int SORTELEMENT2 = 43;
	public const int SORTELEMENT1 = 44;
	public const int SORTELEMENT0 = 45;
	public const int CATEGORY_ELEMENT = 46;
}
