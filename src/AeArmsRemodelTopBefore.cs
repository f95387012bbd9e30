#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelTopBefore{
	/// <summary>
	/// The 22 constants run from 0 to 21. The order differs from AeArmsRemodelTopAfter: here
	/// DPSFONT at 3 comes before STATESTEXT at 4, while there STATESTEXT at 10 comes before DPSFONT
	/// at 12.
	/// </summary>
	public const int MATERIALWIN1 = 0;
	public const int SKILLGAUGE1 = 1;
	public const int SKILLGAUGEFONT1 = 2;
	public const int DPSFONT = 3;
	public const int STATESTEXT = 4;
	public const int SKILL3 = 5;
	public const int SKILL2 = 6;
	public const int SKILL1 = 7;
	public const int STARTBTN3 = 8;
	public const int STARTBTN2 = 9;
	public const int STARTBTN1 = 10;
	public const int STARTBTNFONT = 11;
	public const int ARMSTYPEICON = 12;
	public const int HINT3 = 13;
	public const int HINT2 = 14;
	public const int HINT1 = 15;
	public const int HINTFONT = 16;
	/// <summary>
	/// The REMODELSELECT group takes 17 to 21 in the order R, C, L, FONT, TAPAREA, and closes the
	/// list.
	/// </summary>
	public const int REMODELSELECTBTNR = 17;
	public const int REMODELSELECTBTNC = 18;
	public const int REMODELSELECTBTNL = 19;
	public const int REMODELSELECTFONT = 20;
	public const int REMODELSELECTTAPAREA = 21;
}
#endregion
