/*
 * Declares fifty-eight consecutive named integer constants, 0 through 57. Entries 0 to 56 repeat
 * the Arms cell class exactly, and one more index follows them.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListLine_Arms
{
	public const int LISTFRAME_ARMS3 = 0;
	public const int LISTFRAME_ARMS2 = 1;
	public const int LISTFRAME_ARMS1 = 2;
	/// <summary>
	/// LISTFRAMEn equals 8 minus n, so LISTFRAME5 is 3 and LISTFRAME1 is 7.
	/// </summary>
	public const int LISTFRAME5 = 3;
	public const int LISTFRAME4 = 4;
	public const int LISTFRAME3 = 5;
	public const int LISTFRAME2 = 6;
	public const int LISTFRAME1 = 7;
	public const int ELECTRONFRAME = 8;
	public const int SHIELDFRAME = 9;
	public const int NOFRAME = 10;
	public const int RANGEFRAME = 11;
	public const int DPSFRAME = 12;
	public const int STATESTEXT = 13;
	public const int ARMSPOS = 14;
	public const int ROBOTTYPE4 = 15;
	public const int ROBOTTYPE3 = 16;
	public const int ROBOTTYPE2 = 17;
	public const int ROBOTTYPE1 = 18;
	public const int RANGE_ICON_3 = 19;
	public const int RANGE_ICON_2 = 20;
	public const int RANGE_ICON_1 = 21;
	public const int ELEMENTTYPE_ICON_4 = 22;
	public const int ELEMENTTYPE_ICON_3 = 23;
	public const int ELEMENTTYPE_ICON_2 = 24;
	public const int ELEMENTTYPE_ICON_1 = 25;
	public const int ARMS_SUB = 26;
	public const int ARMS_MAIN = 27;
	/// <summary>
	/// RANKn equals 27 plus n, so RANK1 is 28 and RANK8 is 35.
	/// </summary>
	public const int RANK1 = 28;
	public const int RANK2 = 29;
	public const int RANK3 = 30;
	public const int RANK4 = 31;
	public const int RANK5 = 32;
	public const int RANK6 = 33;
	public const int RANK7 = 34;
	public const int RANK8 = 35;
	public const int NEWMARK = 36;
	public const int WEAPONICON = 37;
	public const int GIRLSICON = 38;
	public const int GIRLSTEAM = 39;
	public const int SUBNAME = 40;
	public const int SUBNAMER = 41;
	public const int RAREMETAL = 42;
	public const int PHOTON = 43;
	public const int GRAVITON = 44;
	public const int NANOMACHINE = 45;
	public const int COSTNUM = 46;
	/// <summary>
	/// INACTIVEn equals 55 minus n, so INACTIVE8 is 47 and INACTIVE1 is 54.
	/// </summary>
	public const int INACTIVE8 = 47;
	public const int INACTIVE7 = 48;
	public const int INACTIVE6 = 49;
	public const int INACTIVE5 = 50;
	public const int INACTIVE4 = 51;
	public const int INACTIVE3 = 52;
	public const int INACTIVE2 = 53;
	public const int INACTIVE1 = 54;
	public const int NAME = 55;
	public const int TAPAREA = 56;
	/// <summary>
	/// At 57, ARMSLIST2 is the only entry here that the Arms cell class has no match for. Every
	/// lower value agrees between the two classes, so up to TAPAREA either class's constants give
	/// the same number.
	/// </summary>
	public const int ARMSLIST2 = 57;
}
