/// <summary>
/// Declares 34 constants 0 to 33. All three button groups appear in six-entry runs: O at 9 to 14, B
/// at 15 to 20 and R at 21 to 26.
/// </summary>
public class AeMessageBox_06
{
	public const int WIN4		= 0;
	public const int WIN2_22	= 1;
	public const int WIN3_1		= 2;
	public const int WIN2_2		= 3;
	public const int WIN2_1		= 4;
	public const int WIN1_4		= 5;
	public const int WIN1_3		= 6;
	public const int WIN1_2		= 7;
	public const int WIN1_1		= 8;
	public const int BTN_O2_2	= 9;
	public const int BTN_O2_1	= 10;
	public const int BTN_O1_4	= 11;
	public const int BTN_O1_3	= 12;
	public const int BTN_O1_2	= 13;
	public const int BTN_O1_1	= 14;
	public const int BTN_B2_2	= 15;
	public const int BTN_B2_1	= 16;
	public const int BTN_B1_4	= 17;
	public const int BTN_B1_3	= 18;
	public const int BTN_B1_2	= 19;
	public const int BTN_B1_1	= 20;
	public const int BTN_R2_2	= 21;
	public const int BTN_R2_1	= 22;
	public const int BTN_R1_4	= 23;
	public const int BTN_R1_3	= 24;
	public const int BTN_R1_2	= 25;
	public const int BTN_R1_1	= 26;
	/// <summary>
	/// The TEXT values run NO, YES, OK, and the BUTTON values follow in the same order, each 4
	/// higher: TEXTOK 29 gives BUTTONOK 33.
	/// </summary>
	public const int TEXTNO		= 27;
	public const int TEXTYES	= 28;
	public const int TEXTOK		= 29;
	public const int MAINTEXT	= 30;
	public const int BUTTONNO	= 31;
	public const int BUTTONYES	= 32;
	public const int BUTTONOK	= 33;
}
