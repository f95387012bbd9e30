/*
 * Declares twenty-one consecutive named integer constants, 0 through 20. Entries 0 to 19 repeat
 * the MaterialCheckBox cell class exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_MaterialCheckBox
{
	public const int LISTFRAME3 = 0;
	public const int LISTFRAME2 = 1;
	public const int LISTFRAME1 = 2;
	/// <summary>
	/// RANKn equals 2 plus n, so RANK1 is 3 and RANK8 is 10.
	/// </summary>
	public const int RANK1 = 3;
	public const int RANK2 = 4;
	public const int RANK3 = 5;
	public const int RANK4 = 6;
	public const int RANK5 = 7;
	public const int RANK6 = 8;
	public const int RANK7 = 9;
	public const int RANK8 = 10;
	public const int NEWMARK = 11;
	public const int NAME = 12;
	public const int SUBNAME = 13;
	public const int MATERIAL_ICON = 14;
	/// <summary>
	/// SELECTFRAMEn equals 18 minus n, so SELECTFRAME3 is 15 and SELECTFRAME1 is 17.
	/// </summary>
	public const int SELECTFRAME3 = 15;
	public const int SELECTFRAME2 = 16;
	public const int SELECTFRAME1 = 17;
	public const int SELECTMATERIAL = 18;
	public const int TAPAREA = 19;
	/// <summary>
	/// MATERIALCHECKLIST2 is the only addition, one past TAPAREA.
	/// </summary>
	public const int MATERIALCHECKLIST2 = 20;
}
