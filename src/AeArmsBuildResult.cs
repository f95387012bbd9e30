#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResult{
	/// <summary>
	/// Holds the same two names and values as AeArmsRemodelStatus.
	/// </summary>
	public const int STATUS = 0;
	public const int NEXTBTN = 1;
}
#endregion
