#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResultVer{
	/// <summary>
	/// The 18 constants run from 0 to 17, and BG and BGBLACK take 0 and 1.
	/// </summary>
	public const int BG = 0;
	public const int BGBLACK = 1;
	/// <summary>
	/// Both groups keep the letter order P, T, U, D, R, E, V. RANKUPRESULT_* sits at 2 to 8 and
	/// EFRESULT_* at 9 to 15, so the same letter is seven apart: RANKUPRESULT_V is 8 and EFRESULT_V
	/// is 15. EFSTARGLOW1 and EFSTARGLOW2 follow at 16 and 17.
	/// </summary>
	public const int RANKUPRESULT_P = 2;
	public const int RANKUPRESULT_T = 3;
	public const int RANKUPRESULT_U = 4;
	public const int RANKUPRESULT_D = 5;
	public const int RANKUPRESULT_R = 6;
	public const int RANKUPRESULT_E = 7;
	public const int RANKUPRESULT_V = 8;
	public const int EFRESULT_P = 9;
	public const int EFRESULT_T = 10;
	public const int EFRESULT_U = 11;
	public const int EFRESULT_D = 12;
	public const int EFRESULT_R = 13;
	public const int EFRESULT_E = 14;
	public const int EFRESULT_V = 15;
	public const int EFSTARGLOW1 = 16;
	public const int EFSTARGLOW2 = 17;
}
#endregion
