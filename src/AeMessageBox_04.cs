/// <summary>
/// Declares 23 constants 0 to 22, with one OK button and single item, count and icon values. It
/// matches AeMessageBox_03 up to WIN1_1 at 8.
/// </summary>
public class AeMessageBox_04
{
	public const int WIN4		= 0;
	public const int WIN2_2		= 1;
	public const int WIN3_1		= 2;
	public const int WIN2_3		= 3;
	public const int WIN2_1		= 4;
	public const int WIN1_4		= 5;
	public const int WIN1_3		= 6;
	public const int WIN1_2		= 7;
	public const int WIN1_1		= 8;
	/// <summary>
	/// LINE2 is 9 and LINE1 is 10, so LINEn equals 11 - n.
	/// </summary>
	public const int LINE2		= 9;
	public const int LINE1		= 10;
	public const int BTN_O2_2	= 11;
	public const int BTN_O2_1	= 12;
	public const int BTN_O1_4	= 13;
	public const int BTN_O1_3	= 14;
	public const int BTN_O1_2	= 15;
	public const int BTN_O1_1	= 16;
	public const int TEXTOK	= 17;
	public const int ITEMTEXT	= 18;
	public const int COUNTTEXT	= 19;
	public const int MAINTEXT	= 20;
	/// <summary>
	/// BUTTONOK is TEXTOK plus 4 (17 and 21).
	/// </summary>
	public const int BUTTONOK	= 21;
	public const int ICONAREA	= 22;
}
