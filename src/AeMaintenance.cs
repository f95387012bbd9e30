/// <summary>
/// Declares ten constants 0 to 9. The six BTN_B values share AeMessageBox_01's names but run 1 to 6
/// here instead of 9 to 14.
/// </summary>
public class AeMaintenance
{
	public const int MAINTENANCE	= 0;
	public const int BTN_B2_2		= 1;
	public const int BTN_B2_1		= 2;
	public const int BTN_B1_4		= 3;
	public const int BTN_B1_3		= 4;
	public const int BTN_B1_2		= 5;
	public const int BTN_B1_1		= 6;
	public const int QUITTEXT		= 7;
	public const int QUITBTN		= 8;
	public const int TEXT			= 9;
}
