/*
 * Declares eighty-one integer constants valued 0 through 80, dense and in ordinal name order, with
 * no methods or state. Wherever a name ending in 1 has a partner ending in 2 with the same stem,
 * the partner's value is one higher, as with SORTBTNRANK1 at 28 and SORTBTNRANK2 at 29. BLACK is 2
 * here but 4 in AtlasShop and 0 in AtlasStarLobby, so a value only means something together with
 * its own class.
 */
using UnityEngine;

public class AtlasSortFilter {
	public const int ARMSCATEGORY1	= 0;
	public const int ARMSCATEGORY2	= 1;
	public const int BLACK	= 2;
	public const int CANCELBUTTONFONT	= 3;
	public const int CANCELBUTTONFRAME1	= 4;
	public const int CANCELBUTTONFRAME2	= 5;
	/// <summary>
	/// GGCATEGORY has no 1 entry, so GGCATEGORY2 takes 6 directly after CANCELBUTTONFRAME2 at 5.
	/// </summary>
	public const int GGCATEGORY2	= 6;
	public const int GGCATEGORY3	= 7;
	public const int GIRLSCATEGORY1	= 8;
	public const int GIRLSCATEGORY2	= 9;
	public const int GIRLSCATEGORY3	= 10;
	public const int RESETBUTTONFONT	= 11;
	public const int RESETBUTTONFRAME1	= 12;
	public const int RESETBUTTONFRAME2	= 13;
	public const int SORTBTNDAMAGE1	= 14;
	public const int SORTBTNDAMAGE2	= 15;
	public const int SORTBTNDPS1	= 16;
	public const int SORTBTNDPS2	= 17;
	public const int SORTBTNID1	= 18;
	public const int SORTBTNID2	= 19;
	public const int SORTBTNLV1	= 20;
	public const int SORTBTNLV2	= 21;
	public const int SORTBTNMAXHP1	= 22;
	public const int SORTBTNMAXHP2	= 23;
	public const int SORTBTNNAME1	= 24;
	public const int SORTBTNNAME2	= 25;
	public const int SORTBTNRANGE1	= 26;
	public const int SORTBTNRANGE2	= 27;
	public const int SORTBTNRANK1	= 28;
	public const int SORTBTNRANK2	= 29;
	public const int SORTBTNSE1	= 30;
	public const int SORTBTNSE2	= 31;
	public const int SORTBTNTYPE1	= 32;
	public const int SORTBTNTYPE2	= 33;
	/// <summary>
	/// The SORTDRAFT, SORTELEMENT, SORTFAVORITE and SORTTYPE blocks each number a first digit from
	/// 0 and a second digit of 1 or 2. Within a block, the value is the block start plus 2 times
	/// the first digit plus the second digit minus 1. For example, SORTELEMENT starts at 42, so
	/// SORTELEMENT3_2 is 42 + 6 + 1 = 49, and SORTDRAFT2_1 is 34 + 4 + 0 = 38.
	/// </summary>
	public const int SORTDRAFT0_1	= 34;
	public const int SORTDRAFT0_2	= 35;
	public const int SORTDRAFT1_1	= 36;
	public const int SORTDRAFT1_2	= 37;
	public const int SORTDRAFT2_1	= 38;
	public const int SORTDRAFT2_2	= 39;
	public const int SORTDRAFT3_1	= 40;
	public const int SORTDRAFT3_2	= 41;
	public const int SORTELEMENT0_1	= 42;
	public const int SORTELEMENT0_2	= 43;
	public const int SORTELEMENT1_1	= 44;
	public const int SORTELEMENT1_2	= 45;
	public const int SORTELEMENT2_1	= 46;
	public const int SORTELEMENT2_2	= 47;
	public const int SORTELEMENT3_1	= 48;
	public const int SORTELEMENT3_2	= 49;
	public const int SORTELEMENT4_1	= 50;
	public const int SORTELEMENT4_2	= 51;
	public const int SORTFAVORITE0_1	= 52;
	public const int SORTFAVORITE0_2	= 53;
	public const int SORTFAVORITE1_1	= 54;
	public const int SORTFAVORITE1_2	= 55;
	public const int SORTFAVORITE2_1	= 56;
	public const int SORTFAVORITE2_2	= 57;
	public const int SORTFAVORITE3_1	= 58;
	public const int SORTFAVORITE3_2	= 59;
	public const int SORTFAVORITE4_1	= 60;
	public const int SORTFAVORITE4_2	= 61;
	public const int SORTSWITCH1_1	= 62;
	public const int SORTSWITCH1_2	= 63;
	public const int SORTSWITCH2_1	= 64;
	public const int SORTSWITCH2_2	= 65;
	public const int SORTTYPE0_1	= 66;
	public const int SORTTYPE0_2	= 67;
	public const int SORTTYPE1_1	= 68;
	public const int SORTTYPE1_2	= 69;
	public const int SORTTYPE2_1	= 70;
	public const int SORTTYPE2_2	= 71;
	public const int SORTTYPE3_1	= 72;
	public const int SORTTYPE3_2	= 73;
	public const int SORTTYPE4_1	= 74;
	public const int SORTTYPE4_2	= 75;
	public const int UPDATEBUTTONFONT	= 76;
	public const int UPDATEBUTTONFRAME1	= 77;
	public const int UPDATEBUTTONFRAME2	= 78;
	public const int WINEDGE	= 79;
	public const int WINFRAME	= 80;
}
