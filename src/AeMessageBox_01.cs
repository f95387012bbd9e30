/// <summary>
/// Declares 26 constants 0 to 25, laid out for a NO and a YES entry, each with a TEXT and a BUTTON
/// value.
/// </summary>
public class AeMessageBox_01
{
	public const int WIN4			= 0;
	public const int WIN2_22		= 1;
	public const int WIN3_1			= 2;
	public const int WIN2_2			= 3;
	public const int WIN2_1			= 4;
	public const int WIN1_4			= 5;
	public const int WIN1_3			= 6;
	public const int WIN1_2			= 7;
	public const int WIN1_1			= 8;
	public const int BTN_B2_2		= 9;
	public const int BTN_B2_1		= 10;
	public const int BTN_B1_4		= 11;
	public const int BTN_B1_3		= 12;
	public const int BTN_B1_2		= 13;
	public const int BTN_B1_1		= 14;
	/// <summary>
	/// Each BTN_R value is the matching BTN_B value plus 6, for example BTN_B2_2 9 and BTN_R2_2 15.
	/// </summary>
	public const int BTN_R2_2		= 15;
	public const int BTN_R2_1		= 16;
	public const int BTN_R1_4		= 17;
	public const int BTN_R1_3		= 18;
	public const int BTN_R1_2		= 19;
	public const int BTN_R1_1		= 20;
	public const int TEXTNO			= 21;
	public const int TEXTYES		= 22;
	public const int MAINTEXT		= 23;
	/// <summary>
	/// BUTTONNO and BUTTONYES are their TEXT values plus 3: TEXTNO 21 gives 24 and TEXTYES 22 gives
	/// 25.
	/// </summary>
	public const int BUTTONNO		= 24;
	public const int BUTTONYES		= 25;
}
