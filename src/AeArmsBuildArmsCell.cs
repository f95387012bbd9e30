#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildArmsCell{
	/// <summary>
	/// Values run from 0 at ARMSWIN7 to 54 at CHANGEBTN, with no gaps and no repeats. Inserting or
	/// removing a name shifts every later value. These are const fields, so code compiled against
	/// them keeps the old numbers until it is rebuilt. The numbered groups count down, so ARMSWINn
	/// equals 7 - n: ARMSWIN7 is 0 and ARMSWIN1 is 6.
	/// </summary>
	public const int ARMSWIN7 = 0;
	public const int ARMSWIN6 = 1;
	public const int ARMSWIN5 = 2;
	public const int ARMSWIN4 = 3;
	public const int ARMSWIN3 = 4;
	public const int ARMSWIN2 = 5;
	public const int ARMSWIN1 = 6;
	/// <summary>
	/// ARMSWINLINEn equals 19 - n. For example, ARMSWINLINE12 is 7 and ARMSWINLINE1 is 18.
	/// </summary>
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
	public const int SUBARMSICON = 40;
	public const int MAINARMSICON = 41;
	/// <summary>
	/// RANKn equals 50 - n, from RANK8 at 42 down to RANK1 at 49.
	/// </summary>
	public const int RANK8 = 42;
	public const int RANK7 = 43;
	public const int RANK6 = 44;
	public const int RANK5 = 45;
	public const int RANK4 = 46;
	public const int RANK3 = 47;
	public const int RANK2 = 48;
	public const int RANK1 = 49;
	public const int EQUIPTYPETANK = 50;
	public const int EQUIPTYPESCOUT = 51;
	public const int EQUIPTYPESNIPE = 52;
	public const int EQUIPTYPEASSAULT = 53;
	/// <summary>
	/// CHANGEBTN holds the highest value, 54, so the class defines 55 constants.
	/// </summary>
	public const int CHANGEBTN = 54;
}
#endregion
