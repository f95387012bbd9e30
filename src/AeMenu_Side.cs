/// <summary>
/// Declares 22 constants 0 to 21. SIDEMENU01 is 0 here but 10 in AeMenu_CCC.
/// </summary>
public class AeMenu_Side
{
	public const int SIDEMENU01			= 0;
	public const int SORTIEBUTTON		= 1;
	public const int QUESTBUTTON		= 2;
	public const int SHOPBUTTON			= 3;
	public const int GACHABUTTON		= 4;
	public const int STARLOBBYBUTTON	= 5;
	public const int FACTORYBUTTON		= 6;
	public const int TEAMBUTTON			= 7;
	/// <summary>
	/// SIDEMENUBHn equals 15 - n, so SIDEMENUBH7 is 8 and SIDEMENUBH1 is 14.
	/// </summary>
	public const int SIDEMENUBH7		= 8;
	public const int SIDEMENUBH6		= 9;
	public const int SIDEMENUBH5		= 10;
	public const int SIDEMENUBH4		= 11;
	public const int SIDEMENUBH3		= 12;
	public const int SIDEMENUBH2		= 13;
	public const int SIDEMENUBH1		= 14;
	/// <summary>
	/// Each _PUSH value is its button plus 14: SORTIEBUTTON 1 gives 15 and TEAMBUTTON 7 gives 21.
	/// </summary>
	public const int SORTIEBUTTON_PUSH	= 15;
	public const int QUESTBUTTON_PUSH	= 16;
	public const int SHOPBUTTON_PUSH	= 17;
	public const int GACHABUTTON_PUSH	= 18;
	public const int STARLOBBYBUTTON_PUSH	= 19;
	public const int FACTORYBUTTON_PUSH	= 20;
	public const int TEAMBUTTON_PUSH	= 21;
}
