/// <summary>
/// Twenty-five consecutive indices, 0 to 24, in name order. The FONTB names skip FONTB12: FONTB11
/// is 15 and FONTB13 is 16, so a value can't be worked out from a name's suffix.
/// </summary>
public class AtlasLogin
{
	public const int AUTOINPUTBTN = 0;
	public const int BASE = 1;
	public const int BUTTONAGREE = 2;
	public const int BUTTONLEFT = 3;
	public const int BUTTONRIGHT = 4;
	public const int FONTB01 = 5;
	public const int FONTB02 = 6;
	public const int FONTB03 = 7;
	public const int FONTB04 = 8;
	public const int FONTB05 = 9;
	public const int FONTB06 = 10;
	public const int FONTB07 = 11;
	public const int FONTB08 = 12;
	public const int FONTB09 = 13;
	public const int FONTB10 = 14;
	public const int FONTB11 = 15;
	public const int FONTB13 = 16;
	public const int FONTB14 = 17;
	public const int FONTB15 = 18;
	public const int FONTB16 = 19;
	public const int FONTB17 = 20;
	public const int MBBTN_B1 = 21;
	public const int MBBTN_B2 = 22;
	public const int TEXTBOX = 23;
	public const int WARNING = 24;
}
