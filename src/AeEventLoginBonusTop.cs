#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeEventLoginBonusTop{
	/// <summary>
	/// The 28 constants run from 0 to 27 without gaps.
	/// </summary>
	public const int BLACKBACK = 0;
	public const int BASE = 1;
	/// <summary>
	/// BASELINEn counts up as n + 1, so BASELINE1 is 2 and BASELINE4 is 5. The CIRCLE group below
	/// counts down as 9 - n.
	/// </summary>
	public const int BASELINE1 = 2;
	public const int BASELINE2 = 3;
	public const int BASELINE3 = 4;
	public const int BASELINE4 = 5;
	public const int CIRCLE3 = 6;
	public const int CIRCLE2 = 7;
	public const int CIRCLE1 = 8;
	/// <summary>
	/// REWARDCELLn equals 16 - n, so REWARDCELL7 is 9 and REWARDCELL1 is 15.
	/// </summary>
	public const int REWARDCELL7 = 9;
	public const int REWARDCELL6 = 10;
	public const int REWARDCELL5 = 11;
	public const int REWARDCELL4 = 12;
	public const int REWARDCELL3 = 13;
	public const int REWARDCELL2 = 14;
	public const int REWARDCELL1 = 15;
	public const int DECOPARTSB = 16;
	public const int DECOPARTST = 17;
	public const int HINTFONT2 = 18;
	/// <summary>
	/// HINTFRAMEn equals 22 - n and sits between HINTFONT2 at 18 and HINTFONT1 at 22.
	/// </summary>
	public const int HINTFRAME3 = 19;
	public const int HINTFRAME2 = 20;
	public const int HINTFRAME1 = 21;
	public const int HINTFONT1 = 22;
	/// <summary>
	/// LOGINTITLELINEn equals 27 - n, so LOGINTITLELINE4 is 23 and LOGINTITLELINE1 is 26. TITLE
	/// holds the highest value, 27.
	/// </summary>
	public const int LOGINTITLELINE4 = 23;
	public const int LOGINTITLELINE3 = 24;
	public const int LOGINTITLELINE2 = 25;
	public const int LOGINTITLELINE1 = 26;
	public const int TITLE = 27;
}
#endregion
