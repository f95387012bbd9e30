#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResourceCellBefore{
	/// <summary>
	/// The 41 constants run from 0 to 40. Unlike AeArmsBuildResourceCellAfter, this class has no
	/// ITEMICON or POSSESS_NUMR groups, so names shared by both classes have lower values here. For
	/// example, SLASHMARK6 is 7 here and 13 there, and POSSESS_NUM1 is 24 here and 36 there.
	/// </summary>
	public const int MATERIALWIN1 = 0;
	public const int ITEMICONFRAME6 = 1;
	public const int ITEMICONFRAME5 = 2;
	public const int ITEMICONFRAME4 = 3;
	public const int ITEMICONFRAME3 = 4;
	public const int ITEMICONFRAME2 = 5;
	public const int ITEMICONFRAME1 = 6;
	/// <summary>
	/// SLASHMARKn equals 13 - n, NEED_NUMn equals 19 - n and POSSESS_NUMn equals 25 - n.
	/// </summary>
	public const int SLASHMARK6 = 7;
	public const int SLASHMARK5 = 8;
	public const int SLASHMARK4 = 9;
	public const int SLASHMARK3 = 10;
	public const int SLASHMARK2 = 11;
	public const int SLASHMARK1 = 12;
	public const int NEED_NUM6 = 13;
	public const int NEED_NUM5 = 14;
	public const int NEED_NUM4 = 15;
	public const int NEED_NUM3 = 16;
	public const int NEED_NUM2 = 17;
	public const int NEED_NUM1 = 18;
	public const int POSSESS_NUM6 = 19;
	public const int POSSESS_NUM5 = 20;
	public const int POSSESS_NUM4 = 21;
	public const int POSSESS_NUM3 = 22;
	public const int POSSESS_NUM2 = 23;
	public const int POSSESS_NUM1 = 24;
	public const int ITEMTEXT = 25;
	/// <summary>
	/// CREDITSNUMBER at 26 has no counterpart name in AeArmsBuildResourceCellAfter, which uses
	/// CREDITSR and CREDITS instead.
	/// </summary>
	public const int CREDITSNUMBER = 26;
	public const int CREDITSICON = 27;
	public const int CREDITSTEXT = 28;
	public const int HINT6 = 29;
	public const int HINT5 = 30;
	public const int HINT4 = 31;
	public const int HINTFONT2 = 32;
	public const int HINT3 = 33;
	public const int HINT2 = 34;
	public const int HINT1 = 35;
	public const int HINTFONT = 36;
	public const int STARTBTN3 = 37;
	public const int STARTBTN2 = 38;
	public const int STARTBTN1 = 39;
	/// <summary>
	/// STARTBTNFONT holds the highest value, 40. This class defines no STARTBTN.
	/// </summary>
	public const int STARTBTNFONT = 40;
}
#endregion
