/// <summary>
/// Declares 32 constants numbered 0 to 31 in declaration order. Several numbered groups run in
/// descending name order, so the value falls as the suffix rises.
/// </summary>
public class AeLoginBonusTop
{
	public const int BLACKBACK			= 0;
	public const int BASE				= 1;
	public const int CIRCLE3			= 2;
	public const int CIRCLE2			= 3;
	public const int CIRCLE1			= 4;
	/// <summary>
	/// REWARDLINEn equals 10 - n: REWARDLINE5 is 5 and REWARDLINE1 is 9.
	/// </summary>
	public const int REWARDLINE5		= 5;
	public const int REWARDLINE4		= 6;
	public const int REWARDLINE3		= 7;
	public const int REWARDLINE2		= 8;
	public const int REWARDLINE1		= 9;
	public const int DECOPARTSB			= 10;
	public const int DECOPARTST			= 11;
	public const int HINTFONT2			= 12;
	public const int HINTFRAME3			= 13;
	public const int HINTFRAME2			= 14;
	public const int HINTFRAME1			= 15;
	public const int HINTFONT1			= 16;
	/// <summary>
	/// LOGINTITLELINEn equals 22 - n, so LOGINTITLELINE3 is 19.
	/// </summary>
	public const int LOGINTITLELINE5	= 17;
	public const int LOGINTITLELINE4	= 18;
	public const int LOGINTITLELINE3	= 19;
	public const int LOGINTITLELINE2	= 20;
	public const int LOGINTITLELINE1	= 21;
	public const int TOTALPOINT_1		= 22;
	public const int TOTALPOINT_10		= 23;
	public const int TOTALPOINTPT		= 24;
	public const int TOTALPOINTFONT		= 25;
	public const int LOGINBOARD			= 26;
	/// <summary>
	/// GETICONn equals 32 - n, so GETICON3 is 29 and GETICON1 ends the range at 31.
	/// </summary>
	public const int GETICON5			= 27;
	public const int GETICON4			= 28;
	public const int GETICON3			= 29;
	public const int GETICON2			= 30;
	public const int GETICON1			= 31;
}
