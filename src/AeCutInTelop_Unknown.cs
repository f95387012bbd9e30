using UnityEngine;

/// <summary>
/// The extra NAMEWIN3 at 12 moves every later layer up by one compared with the other telop tables.
/// For example INEFFECT is 25 here but 24 there.
/// </summary>
public class AeCutInTelop_Unknown
{
	public const int IN = 0; // イン
	public const int LOOP = 1; // ループ
	public const int OUT = 2; // アウト

	public const int BALLOON5 = 0; // Balloon5
	public const int BALLOON4 = 1; // Balloon4
	public const int BALLOON3 = 2; // Balloon3
	public const int BALLOON2 = 3; // Balloon2
	public const int BALLOON1 = 4; // Balloon1
	public const int BALLOONLINE6 = 5; // BalloonLine6
	public const int BALLOONLINE5 = 6; // BalloonLine5
	public const int BALLOONLINE4 = 7; // BalloonLine4
	public const int BALLOONLINE3 = 8; // BalloonLine3
	public const int BALLOONLINE2 = 9; // BalloonLine2
	public const int BALLOONLINE1 = 10; // BalloonLine1
	public const int SPEECHTEXT = 11; // SpeechText
	public const int NAMEWIN3 = 12; // NameWin3
	public const int NAMEWIN2 = 13; // NameWin2
	public const int NAMEWIN1 = 14; // NameWin1
	public const int NAMEWINNULL = 15; // NameWinNull
	public const int NAMETEXT = 16; // NameText
	public const int INLINE3_3 = 17; // InLine3_3
	public const int INLINE2_2 = 18; // InLine2_2
	public const int INLINE2_1 = 19; // InLine2_1
	public const int INLINE3_2 = 20; // InLine3_2
	/// <summary>
	/// The INLINE1 entries run in the opposite order from the other telop tables, so INLINE1_1 is
	/// 21 and INLINE1_3 is 23.
	/// </summary>
	public const int INLINE1_1 = 21; // InLine1_1
	public const int INLINE1_2 = 22; // InLine1_2
	public const int INLINE1_3 = 23; // InLine1_3
	public const int INLINE3_1 = 24; // InLine3_1
	public const int INEFFECT = 25; // InEffect
}
