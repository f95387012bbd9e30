/// <summary>
/// Numbers 32 entries 0 to 31 as int constants. The four GIRLSCARDBG entries take 0 to 3.
/// GIRLSCARDFRAMEr_c sits at 4 + 3(r − 1) + (c − 1), so GIRLSCARDFRAME3_2 = 4 + 6 + 1 = 11.
/// RARITYr_c sits at 16 + 4(r − 1) + (c − 1), so RARITY2_3 = 16 + 4 + 2 = 22.
/// </summary>
public class AtlasGirlsCardAE
{
	public const int GIRLSCARDBG1 = 0;
	public const int GIRLSCARDBG2 = 1;
	public const int GIRLSCARDBG3 = 2;
	public const int GIRLSCARDBG4 = 3;
	public const int GIRLSCARDFRAME1_1 = 4;
	public const int GIRLSCARDFRAME1_2 = 5;
	public const int GIRLSCARDFRAME1_3 = 6;
	public const int GIRLSCARDFRAME2_1 = 7;
	public const int GIRLSCARDFRAME2_2 = 8;
	public const int GIRLSCARDFRAME2_3 = 9;
	public const int GIRLSCARDFRAME3_1 = 10;
	public const int GIRLSCARDFRAME3_2 = 11;
	public const int GIRLSCARDFRAME3_3 = 12;
	public const int GIRLSCARDFRAME4_1 = 13;
	public const int GIRLSCARDFRAME4_2 = 14;
	public const int GIRLSCARDFRAME4_3 = 15;
	public const int RARITY1_1 = 16;
	public const int RARITY1_2 = 17;
	public const int RARITY1_3 = 18;
	public const int RARITY1_4 = 19;
	public const int RARITY2_1 = 20;
	public const int RARITY2_2 = 21;
	public const int RARITY2_3 = 22;
	public const int RARITY2_4 = 23;
	public const int RARITY3_1 = 24;
	public const int RARITY3_2 = 25;
	public const int RARITY3_3 = 26;
	public const int RARITY3_4 = 27;
	public const int RARITY4_1 = 28;
	public const int RARITY4_2 = 29;
	public const int RARITY4_3 = 30;
	public const int RARITY4_4 = 31;
}
