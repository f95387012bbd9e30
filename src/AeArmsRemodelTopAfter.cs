#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelTopAfter{
	/// <summary>
	/// The 53 constants run from 0 to 52 without gaps. The value for a name differs from the one in
	/// AeArmsRemodelTopBefore. For example, SKILLGAUGEFONT1 is 6 here and 2 there.
	/// </summary>
	public const int MATERIALWIN1 = 0;
	/// <summary>
	/// SKILLGAUGE1_n equals 6 - n, so SKILLGAUGE1_4 is 2 and SKILLGAUGE1_1 is 5.
	/// </summary>
	public const int SKILLGAUGE1 = 1;
	public const int SKILLGAUGE1_4 = 2;
	public const int SKILLGAUGE1_3 = 3;
	public const int SKILLGAUGE1_2 = 4;
	public const int SKILLGAUGE1_1 = 5;
	public const int SKILLGAUGEFONT1 = 6;
	public const int SKILL3 = 7;
	public const int SKILL2 = 8;
	public const int SKILL1 = 9;
	public const int STATESTEXT = 10;
	/// <summary>
	/// STATESTEXTPLUS at 11 directly follows STATESTEXT at 10. AeArmsRemodelTopBefore has no such
	/// name.
	/// </summary>
	public const int STATESTEXTPLUS = 11;
	public const int DPSFONT = 12;
	public const int ELECTRONFONT = 13;
	public const int SHIELDFONT = 14;
	public const int RANGEICON = 15;
	public const int ATTRIBUTEICON = 16;
	public const int RAREMETAL = 17;
	public const int PHOTON = 18;
	public const int GRAVITON = 19;
	public const int NANOMACHINE = 20;
	public const int COSTNUM = 21;
	public const int COMPANYLOGO = 22;
	public const int ARMSTEAM = 23;
	public const int ARMSNAME = 24;
	public const int ARMSICON = 25;
	public const int SUBARMSICON = 26;
	public const int MAINARMSICON = 27;
	/// <summary>
	/// RANKn equals 36 - n, so RANK8 is 28 and RANK1 is 35.
	/// </summary>
	public const int RANK8 = 28;
	public const int RANK7 = 29;
	public const int RANK6 = 30;
	public const int RANK5 = 31;
	public const int RANK4 = 32;
	public const int RANK3 = 33;
	public const int RANK2 = 34;
	public const int RANK1 = 35;
	public const int STARTBTN3 = 36;
	public const int STARTBTN2 = 37;
	public const int STARTBTN1 = 38;
	public const int STARTBTNFONT = 39;
	public const int STARTBTN = 40;
	public const int MARKS = 41;
	public const int ARMSINFOAREA2 = 42;
	public const int ARMSINFOAREA1 = 43;
	/// <summary>
	/// The MERGESELECT group takes 44 to 48 in the order R, C, L, FONT, TAPAREA. Its tap area sits
	/// directly after its font, unlike AeArmsBuildBtn, which groups its tap areas at the end.
	/// </summary>
	public const int MERGESELECTBTNR = 44;
	public const int MERGESELECTBTNC = 45;
	public const int MERGESELECTBTNL = 46;
	public const int MERGESELECTFONT = 47;
	public const int MERGESELECTTAPAREA = 48;
	/// <summary>
	/// HINT3, HINT2, HINT1 and HINTFONT close the list at 49 to 52.
	/// </summary>
	public const int HINT3 = 49;
	public const int HINT2 = 50;
	public const int HINT1 = 51;
	public const int HINTFONT = 52;
}
#endregion
