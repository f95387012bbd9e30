/// <summary>
/// Declares 22 public integer constants numbered 0 to 21 in declaration order. As C# constants,
/// their values are compiled into any code that uses them.
/// </summary>
public class AeLoginBonusGetWindow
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
	public const int BONUSGETFONT	= 9;
	public const int BTN_O2_2		= 10;
	public const int BTN_O2_1		= 11;
	public const int BTN_O1_4		= 12;
	public const int BTN_O1_3		= 13;
	public const int BTN_O1_2		= 14;
	public const int BTN_O1_1		= 15;
	public const int BTNFONT		= 16;
	public const int DETAILTEXT		= 17;
	public const int ITEMCOUNT		= 18;
	public const int ITEMTEXT		= 19;
	/// <summary>
	/// BUTTONOK is 20 here but 17 in AeMessageBox_02, so a value only has meaning together with its
	/// class name.
	/// </summary>
	public const int BUTTONOK		= 20;
	public const int ITEMICON		= 21;
}
