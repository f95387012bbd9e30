#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeFactoryTop{
	public const int FACTORYWWIN16 = 0;
	public const int FACTORYWWIN15 = 1;
	public const int FACTORYWWIN14 = 2;
	public const int FACTORYWWIN13 = 3;
	public const int FACTORYWWIN12 = 4;
	public const int FACTORYWWIN11 = 5;
	public const int FACTORYWWIN10 = 6;
	public const int FACTORYWWIN9 = 7;
	public const int FACTORYWWIN8 = 8;
	public const int FACTORYWWIN7 = 9;
	public const int FACTORYWWIN6 = 10;
	public const int FACTORYWWIN5 = 11;
	public const int FACTORYWWIN4 = 12;
	public const int FACTORYWWIN3 = 13;
	public const int FACTORYWWIN2 = 14;
	public const int FACTORYWWIN1 = 15;
	/// <summary>
	/// DECOPARTSWn equals 20 - n and FACTORYWBTNBASEn equals 24 - n. For n = 4 these give 16 and
	/// 20.
	/// </summary>
	public const int DECOPARTSW4 = 16;
	public const int DECOPARTSW3 = 17;
	public const int DECOPARTSW2 = 18;
	public const int DECOPARTSW1 = 19;
	public const int FACTORYWBTNBASE4 = 20;
	public const int FACTORYWBTNBASE3 = 21;
	public const int FACTORYWBTNBASE2 = 22;
	public const int FACTORYWBTNBASE1 = 23;
	/// <summary>
	/// FACTORYWBTNFONTn equals 32 - n, from FONT8 at 24 to FONT1 at 31. This block has eight fonts
	/// against four bases.
	/// </summary>
	public const int FACTORYWBTNFONT8 = 24;
	public const int FACTORYWBTNFONT7 = 25;
	public const int FACTORYWBTNFONT6 = 26;
	public const int FACTORYWBTNFONT5 = 27;
	public const int FACTORYWBTNFONT4 = 28;
	public const int FACTORYWBTNFONT3 = 29;
	public const int FACTORYWBTNFONT2 = 30;
	public const int FACTORYWBTNFONT1 = 31;
	public const int WEAPONSFONT = 32;
	/// <summary>
	/// FACTORYIWINn equals 40 - n, DECOPARTSIn equals 42 - n and FACTORYIBTNBASEn equals 44 - n.
	/// For example, FACTORYIWIN7 is 33 and FACTORYIBTNBASE1 is 43.
	/// </summary>
	public const int FACTORYIWIN7 = 33;
	public const int FACTORYIWIN6 = 34;
	public const int FACTORYIWIN5 = 35;
	public const int FACTORYIWIN4 = 36;
	public const int FACTORYIWIN3 = 37;
	public const int FACTORYIWIN2 = 38;
	public const int FACTORYIWIN1 = 39;
	public const int DECOPARTSI2 = 40;
	public const int DECOPARTSI1 = 41;
	public const int FACTORYIBTNBASE2 = 42;
	public const int FACTORYIBTNBASE1 = 43;
	/// <summary>
	/// FACTORYIBTNFONTn equals 48 - n, so FONT4 is 44 and FONT1 is 47. As in the W block, there are
	/// twice as many fonts as bases.
	/// </summary>
	public const int FACTORYIBTNFONT4 = 44;
	public const int FACTORYIBTNFONT3 = 45;
	public const int FACTORYIBTNFONT2 = 46;
	public const int FACTORYIBTNFONT1 = 47;
	public const int ITEMFONT = 48;
	/// <summary>
	/// FACTORYGWINn equals 65 - n, so FACTORYGWIN16 is 49 and FACTORYGWIN1 is 64.
	/// </summary>
	public const int FACTORYGWIN16 = 49;
	public const int FACTORYGWIN15 = 50;
	public const int FACTORYGWIN14 = 51;
	public const int FACTORYGWIN13 = 52;
	public const int FACTORYGWIN12 = 53;
	public const int FACTORYGWIN11 = 54;
	public const int FACTORYGWIN10 = 55;
	public const int FACTORYGWIN9 = 56;
	public const int FACTORYGWIN8 = 57;
	public const int FACTORYGWIN7 = 58;
	public const int FACTORYGWIN6 = 59;
	public const int FACTORYGWIN5 = 60;
	public const int FACTORYGWIN4 = 61;
	public const int FACTORYGWIN3 = 62;
	public const int FACTORYGWIN2 = 63;
	public const int FACTORYGWIN1 = 64;
	/// <summary>
	/// DECOPARTSGn equals 70 - n and FACTORYGBTNBASEn equals 75 - n. For n = 5 these give 65 and
	/// 70.
	/// </summary>
	public const int DECOPARTSG5 = 65;
	public const int DECOPARTSG4 = 66;
	public const int DECOPARTSG3 = 67;
	public const int DECOPARTSG2 = 68;
	public const int DECOPARTSG1 = 69;
	public const int FACTORYGBTNBASE5 = 70;
	public const int FACTORYGBTNBASE4 = 71;
	public const int FACTORYGBTNBASE3 = 72;
	public const int FACTORYGBTNBASE2 = 73;
	public const int FACTORYGBTNBASE1 = 74;
	/// <summary>
	/// FACTORYGBTNFONTn equals 85 - n, from FONT10 at 75 to FONT1 at 84. There are ten fonts
	/// against five bases.
	/// </summary>
	public const int FACTORYGBTNFONT10 = 75;
	public const int FACTORYGBTNFONT9 = 76;
	public const int FACTORYGBTNFONT8 = 77;
	public const int FACTORYGBTNFONT7 = 78;
	public const int FACTORYGBTNFONT6 = 79;
	public const int FACTORYGBTNFONT5 = 80;
	public const int FACTORYGBTNFONT4 = 81;
	public const int FACTORYGBTNFONT3 = 82;
	public const int FACTORYGBTNFONT2 = 83;
	public const int FACTORYGBTNFONT1 = 84;
	public const int GGFONT = 85;
	/// <summary>
	/// REPAIRMARKFONT, REPAIRMARK and REPAIRMARKRING take 86 to 88, between GGFONT and the first
	/// tap area.
	/// </summary>
	public const int REPAIRMARKFONT = 86;
	public const int REPAIRMARK = 87;
	public const int REPAIRMARKRING = 88;
	/// <summary>
	/// The twelve tap areas take 89 to 100, and their order does not follow the button blocks.
	/// SCRAP appears three times, with SCRAPBTNTAPAREA3 at 91, 2 at 95 and 1 at 97. RANKUP appears
	/// twice, with RANKUPBTNTAPAREA2 at 92 and 1 at 99.
	/// </summary>
	public const int REMODELBTNTAPAREA = 89;
	public const int ARMORYBTNTAPAREA = 90;
	public const int SCRAPBTNTAPAREA3 = 91;
	public const int RANKUPBTNTAPAREA2 = 92;
	public const int BUILDBTNTAPAREA = 93;
	public const int WAREHOUSEBTNTAPAREA = 94;
	public const int SCRAPBTNTAPAREA2 = 95;
	public const int HANGARBTNTAPAREA = 96;
	public const int SCRAPBTNTAPAREA1 = 97;
	public const int REPAIRBTNTAPAREA = 98;
	public const int RANKUPBTNTAPAREA1 = 99;
	/// <summary>
	/// MERGEBTNTAPAREA holds the highest value, 100.
	/// </summary>
	public const int MERGEBTNTAPAREA = 100;
}
#endregion
