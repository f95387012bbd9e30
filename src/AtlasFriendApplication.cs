/// <summary>
/// Defines int constants 0 to 16 with no gaps or repeats, in the ordinal character order of the
/// names; ATTRIBUTEICON_1 to ATTRIBUTEICON_4 are 0 to 3 here but 27 to 30 in AtlasFactoryArmsBuild.
/// </summary>
public class AtlasFriendApplication {

	//　フレンド申請
	public const int ATTRIBUTEICON_1 = 0;
	public const int ATTRIBUTEICON_2 = 1;
	public const int ATTRIBUTEICON_3 = 2;
	public const int ATTRIBUTEICON_4 = 3;
	public const int BASE = 4;
	public const int BUTTON01 = 5;
	public const int BUTTON02 = 6;
	public const int HPCELL = 7;
	public const int LVCELL = 8;
	public const int PARTNERFRAME1 = 9;
	public const int PARTNERFRAME2 = 10;
	public const int PARTNERFRAME3 = 11;
	public const int PARTNERFRAME4 = 12;
	public const int PARTNERFRAMECOVER = 13;
	public const int RANGEICON_1 = 14;
	public const int RANGEICON_2 = 15;
	public const int RANGEICON_3 = 16;

}
