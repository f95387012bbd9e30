/// <summary>
/// Declares 44 constants numbered 0 to 43, combining the B, R and O button groups with paired item,
/// count and icon values. Each six-entry BTN group runs 2_2, 2_1, 1_4, 1_3, 1_2, 1_1.
/// </summary>
public class AeMessageBox_03
{
	public const int WIN4			= 0;
	public const int WIN2_2			= 1;
	public const int WIN3_1			= 2;
	public const int WIN2_3			= 3;
	public const int WIN2_1			= 4;
	public const int WIN1_4			= 5;
	public const int WIN1_3			= 6;
	public const int WIN1_2			= 7;
	public const int WIN1_1			= 8;
	/// <summary>
	/// LINEn equals 13 - n, so LINE4 is 9 and LINE1 is 12.
	/// </summary>
	public const int LINE4			= 9;
	public const int LINE3			= 10;
	public const int LINE2			= 11;
	public const int LINE1			= 12;
	public const int BTN_B2_2		= 13;
	public const int BTN_B2_1		= 14;
	public const int BTN_B1_4		= 15;
	public const int BTN_B1_3		= 16;
	public const int BTN_B1_2		= 17;
	public const int BTN_B1_1		= 18;
	public const int BTN_R2_2		= 19;
	public const int BTN_R2_1		= 20;
	public const int BTN_R1_4		= 21;
	public const int BTN_R1_3		= 22;
	public const int BTN_R1_2		= 23;
	public const int BTN_R1_1		= 24;
	public const int BTN_O2_2		= 25;
	public const int BTN_O2_1		= 26;
	public const int BTN_O1_4		= 27;
	public const int BTN_O1_3		= 28;
	public const int BTN_O1_2		= 29;
	public const int BTN_O1_1		= 30;
	public const int TEXTOK		= 31;
	public const int TEXTYES		= 32;
	public const int TEXTNO		= 33;
	/// <summary>
	/// ITEMTEXT, COUNTTEXT and ICONAREA each come as a pair numbered 1 then 2, in ascending order.
	/// </summary>
	public const int ITEMTEXT1		= 34;
	public const int ITEMTEXT2		= 35;
	public const int COUNTTEXT1		= 36;
	public const int COUNTTEXT2		= 37;
	public const int MAINTEXT		= 38;
	/// <summary>
	/// Each BUTTON value is its TEXT value plus 8, in the same OK, YES, NO order: TEXTOK 31 gives
	/// BUTTONOK 39.
	/// </summary>
	public const int BUTTONOK			= 39;
	public const int BUTTONYES			= 40;
	public const int BUTTONNO		= 41;
	public const int ICONAREA1		= 42;
	public const int ICONAREA2		= 43;

}
