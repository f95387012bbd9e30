#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildBtn{
	/// <summary>
	/// The 15 constants run from 0 to 14. There are three groups of four in the order R, C, L,
	/// FONT: CUSTOMBASE at 0 to 3, CUSTOMSELECT at 4 to 7 and BUILDSELECT at 8 to 11. The three
	/// TAPAREA values follow at 12 to 14 in the same group order.
	/// </summary>
	public const int CUSTOMBASEBTNR = 0;
	public const int CUSTOMBASEBTNC = 1;
	public const int CUSTOMBASEBTNL = 2;
	public const int CUSTOMBASEFONT = 3;
	public const int CUSTOMSELECTBTNR = 4;
	public const int CUSTOMSELECTBTNC = 5;
	public const int CUSTOMSELECTBTNL = 6;
	public const int CUSTOMSELECTFONT = 7;
	public const int BUILDSELECTBTNR = 8;
	public const int BUILDSELECTBTNC = 9;
	public const int BUILDSELECTBTNL = 10;
	public const int BUILDSELECTFONT = 11;
	public const int CUSTOMBASETAPAREA = 12;
	public const int CUSTOMSELECTTAPAREA = 13;
	public const int BUILDSELECTTAPAREA = 14;
}
#endregion
