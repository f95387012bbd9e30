#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelArmsCell1{
	/// <summary>
	/// The 64 constants run from 0 to 63 without gaps. CREDITWINn equals 3 - n, so CREDITWIN3 is 0
	/// and CREDITWIN1 is 2.
	/// </summary>
	public const int CREDITWIN3 = 0;
	public const int CREDITWIN2 = 1;
	public const int CREDITWIN1 = 2;
	/// <summary>
	/// The ARMSWIN group starts at 3 here, so ARMSWINn equals 10 - n: ARMSWIN7 is 3 and ARMSWIN1 is
	/// 9. That is three higher than the same names in AeArmsBuildArmsCell.
	/// </summary>
	public const int ARMSWIN7 = 3;
	public const int ARMSWIN6 = 4;
	public const int ARMSWIN5 = 5;
	public const int ARMSWIN4 = 6;
	public const int ARMSWIN3 = 7;
	public const int ARMSWIN2 = 8;
	public const int ARMSWIN1 = 9;
	/// <summary>
	/// ARMSWINLINEn equals 22 - n, so ARMSWINLINE12 is 10 and ARMSWINLINE1 is 21.
	/// </summary>
	public const int ARMSWINLINE12 = 10;
	public const int ARMSWINLINE11 = 11;
	public const int ARMSWINLINE10 = 12;
	public const int ARMSWINLINE9 = 13;
	public const int ARMSWINLINE8 = 14;
	public const int ARMSWINLINE7 = 15;
	public const int ARMSWINLINE6 = 16;
	public const int ARMSWINLINE5 = 17;
	public const int ARMSWINLINE4 = 18;
	public const int ARMSWINLINE3 = 19;
	public const int ARMSWINLINE2 = 20;
	public const int ARMSWINLINE1 = 21;
	/// <summary>
	/// SKILLGAUGE1 at 22 comes before SKILLGAUGE1_4 through SKILLGAUGE1_1, which count down from 23
	/// to 26.
	/// </summary>
	public const int SKILLGAUGE1 = 22;
	public const int SKILLGAUGE1_4 = 23;
	public const int SKILLGAUGE1_3 = 24;
	public const int SKILLGAUGE1_2 = 25;
	public const int SKILLGAUGE1_1 = 26;
	public const int SKILLGAUGEFONT1 = 27;
	public const int SKILL3 = 28;
	public const int SKILL2 = 29;
	public const int SKILL1 = 30;
	public const int STATESTEXT = 31;
	public const int DPSFONT = 32;
	public const int ELECTRONFONT = 33;
	public const int SHIELDFONT = 34;
	public const int RANGEICON = 35;
	public const int ATTRIBUTEICON = 36;
	public const int RAREMETAL = 37;
	public const int PHOTON = 38;
	public const int GRAVITON = 39;
	public const int NANOMACHINE = 40;
	public const int COSTNUM = 41;
	public const int COMPANYLOGO = 42;
	public const int ARMSTEAM = 43;
	public const int ARMSNAME = 44;
	public const int ARMSICON = 45;
	public const int SUBARMSICON = 46;
	public const int MAINARMSICON = 47;
	/// <summary>
	/// RANKn equals 56 - n, so RANK8 is 48 and RANK1 is 55.
	/// </summary>
	public const int RANK8 = 48;
	public const int RANK7 = 49;
	public const int RANK6 = 50;
	public const int RANK5 = 51;
	public const int RANK4 = 52;
	public const int RANK3 = 53;
	public const int RANK2 = 54;
	public const int RANK1 = 55;
	public const int EQUIPTYPETANK = 56;
	public const int EQUIPTYPESCOUT = 57;
	public const int EQUIPTYPESNIPE = 58;
	public const int EQUIPTYPEASSAULT = 59;
	public const int CHANGEBTN = 60;
	/// <summary>
	/// CREDITSR, CREDITS and CREDITSICON take 61 to 63, after CHANGEBTN at 60. They are separate
	/// from the CREDITWIN group at 0 to 2.
	/// </summary>
	public const int CREDITSR = 61;
	public const int CREDITS = 62;
	public const int CREDITSICON = 63;
}
#endregion
