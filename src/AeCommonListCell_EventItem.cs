/*
 * Declares seventeen consecutive named integer constants, 0 through 16.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListCell_EventItem
{

	/// <summary>
	/// No prefix entries come first, so LISTFRAMEn equals 5 minus n: LISTFRAME5 is 0 and LISTFRAME1
	/// is 4.
	/// </summary>
	public const int LISTFRAME5 = 0;
	public const int LISTFRAME4 = 1;
	public const int LISTFRAME3 = 2;
	public const int LISTFRAME2 = 3;
	public const int LISTFRAME1 = 4;
	public const int ITEMICON = 5;
	/// <summary>
	/// RANKn equals 5 plus n, so RANK8 is 13.
	/// </summary>
	public const int RANK1 = 6;
	public const int RANK2 = 7;
	public const int RANK3 = 8;
	public const int RANK4 = 9;
	public const int RANK5 = 10;
	public const int RANK6 = 11;
	public const int RANK7 = 12;
	public const int RANK8 = 13;
	public const int NEWMARK = 14;
	public const int NAME = 15;
	public const int TAPAREA = 16;
}
