/*
 * Declares twenty-three int constants, 0 to 22: four SHOPICON values first, then names that also
 * appear in AeShopIcon.
 */
using UnityEngine;

public class AeShopIconLine {
	public const int SHOPICON5 = 0;
	public const int SHOPICON4 = 1;
	public const int SHOPICON3 = 2;
	public const int SHOPICON2 = 3;

	/// <summary>
	/// The shared names are not a plain shift of AeShopIcon: ITEMICON is 8 and GIRLSHEX 7 here but
	/// 3 and 4 there, so adding 4 to an AeShopIcon value does not give the matching value here for
	/// every name.
	/// </summary>
	public const int ICONBASE = 4;
	public const int POSSESSIONLINE = 5;
	public const int STARICON = 6;
	public const int GIRLSHEX = 7;
	public const int ITEMICON = 8;
	public const int STARNUM = 9;
	public const int POSSESSIONNUMOK = 10;
	public const int POSSESSIONNUMNG = 11;

	public const int ITEMNUMS1 = 12;
	public const int ITEMNUMS10 = 13;
	public const int ITEMNUMS100 = 14;
	public const int ITEMNUMS1000 = 15;

	public const int ITEMNUMSMARK1 = 16;
	public const int ITEMNUMSMARK10 = 17;
	public const int ITEMNUMSMARK100 = 18;
	public const int ITEMNUMSMARK1000 = 19;

	/// <summary>
	/// PAYMARK comes after the digit groups here at 20 but before them in AeShopIcon at 8, and
	/// TIMELIMIT and QUANTITYLIMIT are in the opposite order.
	/// </summary>
	public const int PAYMARK = 20;
	public const int QUANTITYLIMIT = 21;
	public const int TIMELIMIT = 22;
}
