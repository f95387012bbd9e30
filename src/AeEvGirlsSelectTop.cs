using UnityEngine;

/// <summary>
/// Layer indices 0 to 10. Its values differ from the layers of the same name in
/// AeEvGirlsSelectCheck, for example CV is 3 here and 16 there.
/// </summary>
public class AeEvGirlsSelectTop
{
	public const int GIRLSPOSMAIN = 0; // GIRLSPOSMAIN
	public const int CVBACK02 = 1; // CVBack02
	public const int CVBACK01 = 2; // CVBack01
	public const int CV = 3; // CV
	public const int VOICEBUTTON = 4; // VoiceButton
	public const int BUTTONCENTERR = 5; // ButtonCenterR
	public const int BUTTONCENTERL = 6; // ButtonCenterL
	public const int CELECTFONT = 7; // CElectFont
	public const int BUTTONPOS = 8; // ButtonPos
	public const int CVNAME = 9; // CVName
	public const int NAMESETBASE = 10; // NameSetBase
}
