using UnityEngine;

/// <summary>
/// Same as AeCutInTelop_Girls for indices 0 to 24, plus one WHITE layer at 25 that exists only in
/// this flash variant.
/// </summary>
public class AeCutInTelop_Girls_Flash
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
	public const int NAMEWIN2 = 12; // NameWin2
	public const int NAMEWIN1 = 13; // NameWin1
	public const int NAMEWINNULL = 14; // NameWinNull
	public const int NAMETEXT = 15; // NameText
	public const int INLINE3_3 = 16; // InLine3_3
	public const int INLINE2_2 = 17; // InLine2_2
	public const int INLINE2_1 = 18; // InLine2_1
	public const int INLINE3_2 = 19; // InLine3_2
	public const int INLINE1_3 = 20; // InLine1_3
	public const int INLINE1_2 = 21; // InLine1_2
	public const int INLINE1_1 = 22; // InLine1_1
	public const int INLINE3_1 = 23; // InLine3_1
	public const int INEFFECT = 24; // InEffect
	public const int WHITE = 25; // WHITE
}
