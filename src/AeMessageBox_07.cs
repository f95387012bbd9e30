/// <summary>
/// Declares twenty constants 0 to 19. Values 0 to 17 match AeMessageBox_02 except for two window
/// names: WIN2_22 is at 1 and WIN2_2 is at 3.
/// </summary>
public class AeMessageBox_07
{
	public const int WIN4				= 0;
	public const int WIN2_22			= 1;
	public const int WIN3_1				= 2;
	public const int WIN2_2				= 3;
	public const int WIN2_1				= 4;
	public const int WIN1_4				= 5;
	public const int WIN1_3				= 6;
	public const int WIN1_2				= 7;
	public const int WIN1_1				= 8;
	public const int BTN_O2_2			= 9;
	public const int BTN_O2_1			= 10;
	public const int BTN_O1_4			= 11;
	public const int BTN_O1_3			= 12;
	public const int BTN_O1_2			= 13;
	public const int BTN_O1_1			= 14;
	public const int TEXTOK				= 15;
	public const int MAINTEXT			= 16;
	public const int BUTTONOK			= 17;
	/// <summary>
	/// SCROLLAREA and SCROLLBAR extend the list after BUTTONOK, at 18 and 19.
	/// </summary>
	public const int SCROLLAREA			= 18;
	public const int SCROLLBAR			= 19;
}
