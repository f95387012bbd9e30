#region Definition
/// <summary>
/// 定数データ
/// </summary>
public class AeArmsBuildResultCustom{
	/// <summary>
	/// The 22 constants run from 0 to 21, and BG and BGBLACK take 0 and 1.
	/// </summary>
	public const int BG = 0;
	public const int BGBLACK = 1;
	/// <summary>
	/// Each group keeps the letter order P, T, U, K, N, R. EFRESULT_*2 sits at 2 to 7,
	/// RANKUPRESULT_* at 8 to 13 and EFRESULT_* at 14 to 19. The same letter is therefore six
	/// apart: EFRESULT_P2 is 2, RANKUPRESULT_P is 8 and EFRESULT_P is 14.
	/// </summary>
	public const int EFRESULT_P2 = 2;
	public const int EFRESULT_T2 = 3;
	public const int EFRESULT_U2 = 4;
	public const int EFRESULT_K2 = 5;
	public const int EFRESULT_N2 = 6;
	public const int EFRESULT_R2 = 7;
	public const int RANKUPRESULT_P = 8;
	public const int RANKUPRESULT_T = 9;
	public const int RANKUPRESULT_U = 10;
	public const int RANKUPRESULT_K = 11;
	public const int RANKUPRESULT_N = 12;
	public const int RANKUPRESULT_R = 13;
	public const int EFRESULT_P = 14;
	public const int EFRESULT_T = 15;
	public const int EFRESULT_U = 16;
	public const int EFRESULT_K = 17;
	public const int EFRESULT_N = 18;
	public const int EFRESULT_R = 19;
	/// <summary>
	/// EFSTARGLOW1 and EFSTARGLOW2 count up, taking 20 and 21.
	/// </summary>
	public const int EFSTARGLOW1 = 20;
	public const int EFSTARGLOW2 = 21;
}
#endregion
