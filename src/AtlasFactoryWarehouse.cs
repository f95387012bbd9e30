/// <summary>
/// Defines int constants 0 to 36 with no gaps or repeats, in the ordinal character order of the
/// names.
/// </summary>
public class AtlasFactoryWarehouse {

	//倉庫an
	public const int COUNTFRAME = 0;
	/// <summary>
	/// DETAILFRAME1 to DETAILFRAME9 are 1 to 9, so each DETAILFRAMEn equals n, and DETAILFRAMEBASE1
	/// to DETAILFRAMEBASE3 follow at 10 to 12.
	/// </summary>
	public const int DETAILFRAME1 = 1;
	public const int DETAILFRAME2 = 2;
	public const int DETAILFRAME3 = 3;
	public const int DETAILFRAME4 = 4;
	public const int DETAILFRAME5 = 5;
	public const int DETAILFRAME6 = 6;
	public const int DETAILFRAME7 = 7;
	public const int DETAILFRAME8 = 8;
	public const int DETAILFRAME9 = 9;
	public const int DETAILFRAMEBASE1 = 10;
	public const int DETAILFRAMEBASE2 = 11;
	public const int DETAILFRAMEBASE3 = 12;
	public const int FONTKO = 13;
	public const int ICONCOUNTFRAME = 14;
	public const int ICONFRAME01 = 15;
	public const int ICONFRAME02 = 16;
	public const int ICONSELECT = 17;
	public const int LISTNEWMARK = 18;
	/// <summary>
	/// Only two LISTRARITYSTAR entries exist here (19, 20), where AtlasFactoryArmsBuild and
	/// AtlasFactoryRoboRankUp have three.
	/// </summary>
	public const int LISTRARITYSTAR1 = 19;
	public const int LISTRARITYSTAR2 = 20;
	public const int TITLEFONT = 21;
	public const int TITLEOBI1 = 22;
	public const int TITLEOBI2 = 23;
	/// <summary>
	/// Each TUB pair lists OFF before ON because 'F' sorts before 'N': TUBFOODOFF is 24 and
	/// TUBFOODON is 25.
	/// </summary>
	public const int TUBFOODOFF = 24;
	public const int TUBFOODON = 25;
	public const int TUBITEMOFF = 26;
	public const int TUBITEMON = 27;
	public const int TUBMATERIALOFF = 28;
	public const int TUBMATERIALON = 29;
	public const int WINDOWFRAME1 = 30;
	public const int WINDOWFRAME2 = 31;
	public const int WINDOWFRAME3 = 32;
	public const int WINDOWLINE1 = 33;
	public const int WINDOWLINE2 = 34;
	public const int WINDOWLINE3 = 35;
	public const int WINDOWLINE4 = 36;

}
