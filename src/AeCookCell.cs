/*
 * Declares seventeen consecutive named integer constants, 0 through 16. Its numbered groups use
 * two-digit suffixes and count down, and its last entry is CELLTAPAREA rather than TAPAREA.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCookCell
{
	/// <summary>
	/// LISTCELLn equals 3 minus n, so LISTCELL03 is 0 and LISTCELL01 is 2.
	/// </summary>
	public const int LISTCELL03 = 0;
	public const int LISTCELL02 = 1;
	public const int LISTCELL01 = 2;
	/// <summary>
	/// ICONFRAMEn equals 9 minus n, so ICONFRAME06 is 3 and ICONFRAME01 is 8.
	/// </summary>
	public const int ICONFRAME06 = 3;
	public const int ICONFRAME05 = 4;
	public const int ICONFRAME04 = 5;
	public const int ICONFRAME03 = 6;
	public const int ICONFRAME02 = 7;
	public const int ICONFRAME01 = 8;
	/// <summary>
	/// SELECTCELLn equals 12 minus n, so SELECTCELL03 is 9 and SELECTCELL01 is 11.
	/// </summary>
	public const int SELECTCELL03 = 9;
	public const int SELECTCELL02 = 10;
	public const int SELECTCELL01 = 11;
	public const int COOKINGEFFECT = 12;
	public const int COOKINGNAME = 13;
	public const int COOKINGICON = 14;
	public const int LISTNEWMARK = 15;
	public const int CELLTAPAREA = 16;
}
