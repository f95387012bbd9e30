#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelResult{
	/// <summary>
	/// The names and values match AeArmsBuildResultBuid one for one, as 14 constants from 0 to 13.
	/// A change made in one class is not carried over to the other.
	/// </summary>
	public const int BG = 0;
	public const int BGBLACK = 1;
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
