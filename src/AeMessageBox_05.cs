/// <summary>
/// Declares 31 constants 0 to 30 for a NO and a YES button, with single item, count and icon
/// values.
/// </summary>
public class AeMessageBox_05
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
	public const int LINE2		= 9;
	public const int LINE1		= 10;
	/// <summary>
	/// BTN_B occupies 11 to 16 and BTN_R 17 to 22, so each BTN_R value is its BTN_B value plus 6.
	/// </summary>
	public const int BTN_B2_2	= 11;
	public const int BTN_B2_1	= 12;
	public const int BTN_B1_4	= 13;
	public const int BTN_B1_3	= 14;
	public const int BTN_B1_2	= 15;
	public const int BTN_B1_1	= 16;
	public const int BTN_R2_2	= 17;
	public const int BTN_R2_1	= 18;
	public const int BTN_R1_4	= 19;
	public const int BTN_R1_3	= 20;
	public const int BTN_R1_2	= 21;
	public const int BTN_R1_1	= 22;
	public const int TEXTNO		= 23;
	public const int TEXTYES	= 24;
	public const int ITEMTEXT		= 25;
	public const int COUNTTEXT	= 26;
	public const int MAINTEXT	= 27;
	/// <summary>
	/// BUTTONNO and BUTTONYES are their TEXT values plus 5: TEXTNO 23 gives 28 and TEXTYES 24 gives
	/// 29.
	/// </summary>
	public const int BUTTONNO		= 28;
	public const int BUTTONYES	= 29;
	public const int ICONAREA	= 30;
}
