/*
 * Declares int constants numbered 0 to 80 without gaps. The INSIDELINE, GETITEMBASE, GETGG and
 * GETITEM families each sit in a consecutive block, so each member's value follows from its number
 * n. The FONT constants follow no such pattern, since their numbers skip (M02, M04, M07 and so
 * on).
 */
using UnityEngine;

public class AeArenaResultGetItem
{
	//------------------------------------------------------
	// Constants
	//------------------------------------------------------
	public const int BASE = 0;
	public const int GRADATION = 1;
	public const int KAZARI = 2;
	public const int BASEOUTLINEB = 3;
	public const int BASEOUTLINEBR = 4;
	public const int BASEOUTLINER = 5;
	public const int BASEOUTLINEBL = 6;
	public const int BASEOUTLINEL = 7;
	public const int BASEOUTLINETL = 8;
	public const int BASEOUTLINETR = 9;
	public const int BASEOUTLINET = 10;
	public const int FONTBASE1 = 11;
	public const int FONTBASE2 = 12;
	public const int FONTBASE3 = 13;
	public const int FONTM02 = 14;
	public const int FONTM04 = 15;
	public const int FONTM07 = 16;
	public const int FONTM08 = 17;
	public const int FONTM09 = 18;
	public const int FONTS02 = 19;
	public const int FONTS03 = 20;
	public const int FONTS05 = 21;
	public const int FONTM10 = 22;
	public const int FONTM11 = 23;
	public const int FONTL01 = 24;
	/// <summary>
	/// INSIDELINEn equals 24 plus n, so INSIDELINE1 is 25 and INSIDELINE15 is 39.
	/// </summary>
	public const int INSIDELINE1 = 25;
	public const int INSIDELINE2 = 26;
	public const int INSIDELINE3 = 27;
	public const int INSIDELINE4 = 28;
	public const int INSIDELINE5 = 29;
	public const int INSIDELINE6 = 30;
	public const int INSIDELINE7 = 31;
	public const int INSIDELINE8 = 32;
	public const int INSIDELINE9 = 33;
	public const int INSIDELINE10 = 34;
	public const int INSIDELINE11 = 35;
	public const int INSIDELINE12 = 36;
	public const int INSIDELINE13 = 37;
	public const int INSIDELINE14 = 38;
	public const int INSIDELINE15 = 39;
	/// <summary>
	/// Each pair takes two slots: GETITEMBASEn_1 is 38 plus 2n and GETITEMBASEn_2 is one more. So n
	/// = 1 gives 40 and 41, and n = 10 gives 58 and 59.
	/// </summary>
	public const int GETITEMBASE1_1 = 40;
	public const int GETITEMBASE1_2 = 41;
	public const int GETITEMBASE2_1 = 42;
	public const int GETITEMBASE2_2 = 43;
	public const int GETITEMBASE3_1 = 44;
	public const int GETITEMBASE3_2 = 45;
	public const int GETITEMBASE4_1 = 46;
	public const int GETITEMBASE4_2 = 47;
	public const int GETITEMBASE5_1 = 48;
	public const int GETITEMBASE5_2 = 49;
	public const int GETITEMBASE6_1 = 50;
	public const int GETITEMBASE6_2 = 51;
	public const int GETITEMBASE7_1 = 52;
	public const int GETITEMBASE7_2 = 53;
	public const int GETITEMBASE8_1 = 54;
	public const int GETITEMBASE8_2 = 55;
	public const int GETITEMBASE9_1 = 56;
	public const int GETITEMBASE9_2 = 57;
	public const int GETITEMBASE10_1 = 58;
	public const int GETITEMBASE10_2 = 59;
	/// <summary>
	/// GETGGn_1 is 58 plus 2n and GETGGn_2 is one more, so GETGG3_1 is 64 and GETGG3_2 is 65.
	/// </summary>
	public const int GETGG1_1 = 60;
	public const int GETGG1_2 = 61;
	public const int GETGG2_1 = 62;
	public const int GETGG2_2 = 63;
	public const int GETGG3_1 = 64;
	public const int GETGG3_2 = 65;
	public const int ALLCREDIT = 66;
	public const int GETCREDIT = 67;
	/// <summary>
	/// GETGGn is 67 plus n and GETITEMn is 70 plus n; GETITEM10, at 80, is the highest value.
	/// </summary>
	public const int GETGG1 = 68;
	public const int GETGG2 = 69;
	public const int GETGG3 = 70;
	public const int GETITEM1 = 71;
	public const int GETITEM2 = 72;
	public const int GETITEM3 = 73;
	public const int GETITEM4 = 74;
	public const int GETITEM5 = 75;
	public const int GETITEM6 = 76;
	public const int GETITEM7 = 77;
	public const int GETITEM8 = 78;
	public const int GETITEM9 = 79;
	public const int GETITEM10 = 80;
}
