#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResourceCellAfter{
	/// <summary>
	/// The 55 constants run from 0 to 54 without gaps. Each six-member group counts down, so
	/// ITEMICONFRAMEn equals 7 - n: ITEMICONFRAME6 is 1 and ITEMICONFRAME1 is 6.
	/// </summary>
	public const int MATERIALWIN1 = 0;
	public const int ITEMICONFRAME6 = 1;
	public const int ITEMICONFRAME5 = 2;
	public const int ITEMICONFRAME4 = 3;
	public const int ITEMICONFRAME3 = 4;
	public const int ITEMICONFRAME2 = 5;
	public const int ITEMICONFRAME1 = 6;
	/// <summary>
	/// ITEMICONn equals 13 - n, so ITEMICON6 is 7 and ITEMICON1 is 12.
	/// </summary>
	public const int ITEMICON6 = 7;
	public const int ITEMICON5 = 8;
	public const int ITEMICON4 = 9;
	public const int ITEMICON3 = 10;
	public const int ITEMICON2 = 11;
	public const int ITEMICON1 = 12;
	/// <summary>
	/// SLASHMARKn equals 19 - n, and the NEED_NUM group below follows as 25 - n, so NEED_NUM1 is
	/// 24.
	/// </summary>
	public const int SLASHMARK6 = 13;
	public const int SLASHMARK5 = 14;
	public const int SLASHMARK4 = 15;
	public const int SLASHMARK3 = 16;
	public const int SLASHMARK2 = 17;
	public const int SLASHMARK1 = 18;
	public const int NEED_NUM6 = 19;
	public const int NEED_NUM5 = 20;
	public const int NEED_NUM4 = 21;
	public const int NEED_NUM3 = 22;
	public const int NEED_NUM2 = 23;
	public const int NEED_NUM1 = 24;
	/// <summary>
	/// POSSESS_NUMRn equals 31 - n and POSSESS_NUMn equals 37 - n. For n = 3 these give 28 and 34.
	/// </summary>
	public const int POSSESS_NUMR6 = 25;
	public const int POSSESS_NUMR5 = 26;
	public const int POSSESS_NUMR4 = 27;
	public const int POSSESS_NUMR3 = 28;
	public const int POSSESS_NUMR2 = 29;
	public const int POSSESS_NUMR1 = 30;
	public const int POSSESS_NUM6 = 31;
	public const int POSSESS_NUM5 = 32;
	public const int POSSESS_NUM4 = 33;
	public const int POSSESS_NUM3 = 34;
	public const int POSSESS_NUM2 = 35;
	public const int POSSESS_NUM1 = 36;
	public const int ITEMTEXT = 37;
	public const int CREDITSR = 38;
	public const int CREDITS = 39;
	public const int CREDITSICON = 40;
	public const int CREDITSTEXT = 41;
	/// <summary>
	/// HINTFONT2 sits at 45, between HINT4 at 44 and HINT3 at 46, so the HINT values are not
	/// contiguous.
	/// </summary>
	public const int HINT6 = 42;
	public const int HINT5 = 43;
	public const int HINT4 = 44;
	public const int HINTFONT2 = 45;
	public const int HINT3 = 46;
	public const int HINT2 = 47;
	public const int HINT1 = 48;
	public const int HINTFONT = 49;
	public const int STARTBTN3 = 50;
	public const int STARTBTN2 = 51;
	public const int STARTBTN1 = 52;
	public const int STARTBTNFONT = 53;
	/// <summary>
	/// STARTBTN holds the highest value, 54.
	/// </summary>
	public const int STARTBTN = 54;
}
#endregion
