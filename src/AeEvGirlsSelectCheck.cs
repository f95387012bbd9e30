using UnityEngine;

/// <summary>
/// Layer indices 0 to 23. MESSAGEWIN2 does not exist, so MESSAGEWIN1 is 22 and sits right after
/// MESSAGEWIN3.
/// </summary>
public class AeEvGirlsSelectCheck
{
	public const int BACKBLACK = 0; // BackBlack
	public const int BUTTONLINE = 1; // ButtonLine
	public const int GIRLSPOSMAIN = 2; // GIRLSPOSMAIN
	public const int BUTTONRIGHT3 = 3; // ButtonRight3
	public const int BUTTONRIGHT2 = 4; // ButtonRight2
	public const int BUTTONRIGHT1 = 5; // ButtonRight1
	public const int BTNFONT2 = 6; // BtnFont2
	public const int BUTTONRIGHTPOS = 7; // ButtonRightPos
	public const int BUTTONLEFT3 = 8; // ButtonLeft3
	/// <summary>
	/// The constant names say BUTTON, but their own comments spell the layers Buttun.
	/// </summary>
	public const int BUTTONLEFT2 = 9; // ButtunLeft2
	public const int BUTTONLEFT1 = 10; // ButtunLeft1
	public const int BTNFONT1 = 11; // BtnFont1
	public const int BUTTONLEFTPOS = 12; // ButtonLeftPos
	public const int NAMESETBASE = 13; // NameSetBase
	public const int CVBACK02 = 14; // CVBack02
	public const int CVBACK01 = 15; // CVBack01
	public const int CV = 16; // CV
	public const int CVNAME = 17; // CVName
	public const int VOICEBUTTON = 18; // VoiceButton
	public const int MESSAGEWIN5 = 19; // MessageWin5
	public const int MESSAGEWIN4 = 20; // MessageWin4
	public const int MESSAGEWIN3 = 21; // MessageWin3
	public const int MESSAGEWIN1 = 22; // MessageWin1
	public const int COMMENT = 23; // Comment
}
