/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasEventList
{
	/// <summary>
	/// Eight values, 0 to 7; CIRCLE1 to CIRCLE3 are 1 to 3, so each circle's suffix equals its
	/// value.
	/// </summary>
	public const int BLACK = 0;
	public const int CIRCLE1 = 1;
	public const int CIRCLE2 = 2;
	public const int CIRCLE3 = 3;
	public const int EVENTLISTFRAME = 4;
	public const int GRADATION = 5;
	public const int NOTHING = 6;
	public const int STARLOBBYMENU = 7;
}
