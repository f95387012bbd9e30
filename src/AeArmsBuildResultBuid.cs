#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResultBuid{
	/// <summary>
	/// The 14 constants run from 0 to 13. BG and BGBLACK take 0 and 1.
	/// </summary>
	public const int BG = 0;
	public const int BGBLACK = 1;
	/// <summary>
	/// Each group keeps the letter order R, K, Z, S. BUILDRESULT_*2 sits at 2 to 5, BUILDRESULT_*
	/// at 6 to 9 and EFRESULT_* at 10 to 13, so the same letter is four apart between groups.
	/// </summary>
	public const int BUILDRESULT_R2 = 2;
	public const int BUILDRESULT_K2 = 3;
	public const int BUILDRESULT_Z2 = 4;
	public const int BUILDRESULT_S2 = 5;
	public const int BUILDRESULT_R = 6;
	public const int BUILDRESULT_K = 7;
	public const int BUILDRESULT_Z = 8;
	public const int BUILDRESULT_S = 9;
	public const int EFRESULT_R = 10;
	public const int EFRESULT_K = 11;
	public const int EFRESULT_Z = 12;
	public const int EFRESULT_S = 13;
}
#endregion
