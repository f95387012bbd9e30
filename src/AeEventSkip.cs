#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeEventSkip{
	/// <summary>
	/// The skip screen has just one layer, so SKIPBTN is always index 0.
	/// </summary>
	public const int SKIPBTN = 0;
}
#endregion
