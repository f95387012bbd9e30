#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResourceInfo{
	/// <summary>
	/// The three values run from 0 to 2, and the ARMSINFOAREA numbers count down: ARMSINFOAREA2 is
	/// 1 and ARMSINFOAREA1 is 2.
	/// </summary>
	public const int ARROWMARKS = 0;
	public const int ARMSINFOAREA2 = 1;
	public const int ARMSINFOAREA1 = 2;
}
#endregion
