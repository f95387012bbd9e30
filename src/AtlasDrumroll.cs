/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasDrumroll
{
	/// <summary>
	/// Values run from 0 to 24 with no gaps, in ordinal name order.
	/// </summary>
	public const int BACKBLACK = 0;
	public const int DR_BLACK = 1;
	public const int DR_BUTTONW1 = 2;
	public const int DR_BUTTONW2 = 3;
	public const int DR_BUTTONW3 = 4;
	public const int DR_BUTTONW4 = 5;
	public const int DR_CANCELBTNFRAME1 = 6;
	public const int DR_CANCELBTNFRAME2 = 7;
	public const int DR_DECISION = 8;
	public const int DR_MAIN = 9;
	public const int DR_MAXBTNFRAME1 = 10;
	public const int DR_MAXBTNFRAME2 = 11;
	/// <summary>
	/// DR_NUMBER0 to DR_NUMBER9 are 12 to 21, so DR_NUMBER0 + d gives digit d; d = 7 yields 19, and
	/// d = 10 would reach DR_OKBTNFRAME1 at 22.
	/// </summary>
	public const int DR_NUMBER0 = 12;
	public const int DR_NUMBER1 = 13;
	public const int DR_NUMBER2 = 14;
	public const int DR_NUMBER3 = 15;
	public const int DR_NUMBER4 = 16;
	public const int DR_NUMBER5 = 17;
	public const int DR_NUMBER6 = 18;
	public const int DR_NUMBER7 = 19;
	public const int DR_NUMBER8 = 20;
	public const int DR_NUMBER9 = 21;
	public const int DR_OKBTNFRAME1 = 22;
	public const int DR_OKBTNFRAME2 = 23;
	public const int DR_SHADOW = 24;
}
