/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasConnection
{
	/// <summary>
	/// Six values, 0 to 5, in ordinal name order, ending at FONT02.
	/// </summary>
	public const int BASE = 0;
	public const int BASE2 = 1;
	public const int CONNECTION01 = 2;
	public const int CONNECTION02 = 3;
	public const int FONT01 = 4;
	public const int FONT02 = 5;
}
