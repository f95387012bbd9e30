#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildArmsCell2{
	/// <summary>
	/// The 62 constants here run from 0 to 61 without gaps. Every value up to ARMSICON at 39
	/// matches the same name in AeArmsBuildArmsCell. ARMSWINn is 7 - n and ARMSWINLINEn is 19 - n,
	/// as in that class.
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
	public const int RANGE_NUM1 = 19;
	public const int RANGE2 = 20;
	public const int RANGE1 = 21;
	public const int SKILL3 = 22;
	public const int SKILL2 = 23;
	public const int SKILL1 = 24;
	public const int DPS = 25;
	public const int DPSFONT = 26;
	public const int ELECTRONFONT = 27;
	public const int SHIELDFONT = 28;
	public const int RANGEICON = 29;
	public const int ATTRIBUTEICON = 30;
	public const int RAREMETAL = 31;
	public const int PHOTON = 32;
	public const int GRAVITON = 33;
	public const int NANOMACHINE = 34;
	public const int COSTNUM = 35;
	public const int COMPANYLOGO = 36;
	public const int ARMSTEAM = 37;
	public const int ARMSNAME = 38;
	public const int ARMSICON = 39;
	/// <summary>
	/// The two classes diverge from here. POSSESS takes 40, and the POSSESS and PLUSMARK entries
	/// occupy 40 to 43. Because of this, SUBARMSICON is 44 here but 40 in AeArmsBuildArmsCell. A
	/// name must always be read from the class that matches the layout in use.
	/// </summary>
	public const int POSSESS = 40;
	public const int PLUSMARK = 41;
	public const int POSSESSTEXT2 = 42;
	public const int POSSESSTEXT1 = 43;
	public const int SUBARMSICON = 44;
	public const int MAINARMSICON = 45;
	/// <summary>
	/// RANKn equals 54 - n, so RANK8 is 46 and RANK1 is 53. Each RANK value is four higher than the
	/// same name in AeArmsBuildArmsCell.
	/// </summary>
	public const int RANK8 = 46;
	public const int RANK7 = 47;
	public const int RANK6 = 48;
	public const int RANK5 = 49;
	public const int RANK4 = 50;
	public const int RANK3 = 51;
	public const int RANK2 = 52;
	public const int RANK1 = 53;
	public const int EQUIPTYPETANK = 54;
	public const int EQUIPTYPESCOUT = 55;
	public const int EQUIPTYPESNIPE = 56;
	public const int EQUIPTYPEASSAULT = 57;
	/// <summary>
	/// BASECHANGEBTN is 58, whereas AeArmsBuildArmsCell names its last value CHANGEBTN at 54.
	/// </summary>
	public const int BASECHANGEBTN = 58;
	public const int GIRLSICON = 59;
	public const int GIRLSTEAM = 60;
	/// <summary>
	/// PROBESIGN holds the highest value, 61.
	/// </summary>
	public const int PROBESIGN = 61;
}
#endregion
