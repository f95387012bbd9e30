#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsRemodelStatus{
	/// <summary>
	/// The same pair as AeArmsBuildResult: STATUS 0, NEXTBTN 1.
	/// </summary>
	public const int STATUS = 0;
	public const int NEXTBTN = 1;
}
#endregion
