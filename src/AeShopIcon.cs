/*
 * Declares nineteen int constants, 0 to 18, one per name with no gaps.
 */
using UnityEngine;

public class AeShopIcon {
	public const int ICONBASE = 0;
	public const int POSSESSIONLINE = 1;
	public const int STARICON = 2;
	public const int ITEMICON = 3;
	public const int GIRLSHEX = 4;
	public const int STARNUM = 5;
	public const int POSSESSIONNUMOK = 6;
	public const int POSSESSIONNUMNG = 7;
	public const int PAYMARK = 8;
	/// <summary>
	/// ITEMNUMS and ITEMNUMSMARK each run from ones to thousands, so each mark value is its digit
	/// value plus 4, for example ITEMNUMSMARK100 = 11 + 4 = 15.
	/// </summary>
	public const int ITEMNUMS1 = 9;
	public const int ITEMNUMS10 = 10;
	public const int ITEMNUMS100 = 11;
	public const int ITEMNUMS1000 = 12;
	public const int ITEMNUMSMARK1 = 13;
	public const int ITEMNUMSMARK10 = 14;
	public const int ITEMNUMSMARK100 = 15;
	public const int ITEMNUMSMARK1000 = 16;
	public const int TIMELIMIT = 17;
	public const int QUANTITYLIMIT = 18;
}
