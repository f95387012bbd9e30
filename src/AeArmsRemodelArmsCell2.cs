#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelArmsCell2{
	/// <summary>
	/// The 64 constants run from 0 to 63. From ARMSWIN7 through ARMSICON, every shared name is
	/// three lower than in AeArmsRemodelArmsCell1. For example, ARMSWIN7 is 0 here and 3 there, and
	/// ARMSICON is 42 here and 45 there.
	/// </summary>
	public const int ARMSWIN7 = 0;
	public const int ARMSWIN6 = 1;
	public const int ARMSWIN5 = 2;
	public const int ARMSWIN4 = 3;
	public const int ARMSWIN3 = 4;
	public const int ARMSWIN2 = 5;
	public const int ARMSWIN1 = 6;
	public const int ARMSWINLINE12 = 7;
	public const int ARMSWINLINE11 = 8;
	public const int ARMSWINLINE10 = 9;
	public const int ARMSWINLINE9 = 10;
	public const int ARMSWINLINE8 = 11;
	public const int ARMSWINLINE7 = 12;
	public const int ARMSWINLINE6 = 13;
	public const int ARMSWINLINE5 = 14;
	public const int ARMSWINLINE4 = 15;
	public const int ARMSWINLINE3 = 16;
	public const int ARMSWINLINE2 = 17;
	public const int ARMSWINLINE1 = 18;
	/// <summary>
	/// SKILLGAUGE1_n equals 24 - n, so SKILLGAUGE1_4 is 20 and SKILLGAUGE1_1 is 23.
	/// </summary>
	public const int SKILLGAUGE1 = 19;
	public const int SKILLGAUGE1_4 = 20;
	public const int SKILLGAUGE1_3 = 21;
	public const int SKILLGAUGE1_2 = 22;
	public const int SKILLGAUGE1_1 = 23;
	public const int SKILLGAUGEFONT1 = 24;
	public const int SKILL3 = 25;
	public const int SKILL2 = 26;
	public const int SKILL1 = 27;
	public const int STATESTEXT = 28;
	public const int DPSFONT = 29;
	public const int ELECTRONFONT = 30;
	public const int SHIELDFONT = 31;
	public const int RANGEICON = 32;
	public const int ATTRIBUTEICON = 33;
	public const int RAREMETAL = 34;
	public const int PHOTON = 35;
	public const int GRAVITON = 36;
	public const int NANOMACHINE = 37;
	public const int COSTNUM = 38;
	public const int COMPANYLOGO = 39;
	public const int ARMSTEAM = 40;
	public const int ARMSNAME = 41;
	public const int ARMSICON = 42;
	/// <summary>
	/// POSSESS through POSSESSTEXT1 take 43 to 46. This pushes later names up, so SUBARMSICON is 47
	/// here but 46 in AeArmsRemodelArmsCell1.
	/// </summary>
	public const int POSSESS = 43;
	public const int PLUSMARK = 44;
	public const int POSSESSTEXT2 = 45;
	public const int POSSESSTEXT1 = 46;
	public const int SUBARMSICON = 47;
	public const int MAINARMSICON = 48;
	/// <summary>
	/// RANKn equals 57 - n, so RANK8 is 49 and RANK1 is 56.
	/// </summary>
	public const int RANK8 = 49;
	public const int RANK7 = 50;
	public const int RANK6 = 51;
	public const int RANK5 = 52;
	public const int RANK4 = 53;
	public const int RANK3 = 54;
	public const int RANK2 = 55;
	public const int RANK1 = 56;
	public const int EQUIPTYPETANK = 57;
	public const int EQUIPTYPESCOUT = 58;
	public const int EQUIPTYPESNIPE = 59;
	public const int EQUIPTYPEASSAULT = 60;
	/// <summary>
	/// BASECHANGEBTN is 61, and GIRLSTEAM holds the highest value, 63. This class has no CREDIT
	/// constants.
	/// </summary>
	public const int BASECHANGEBTN = 61;
	public const int GIRLSICON = 62;
	public const int GIRLSTEAM = 63;
}
#endregion
