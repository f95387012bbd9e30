/// <summary>
/// Declares 34 constants numbered 0 to 33. The SIDEMENU values are not in suffix order and there is
/// no SIDEMENU02. SIDEMENU01 comes last in that group at 10.
/// </summary>
public class AeMenu_CCC
{
	public const int SIDEMENU07					= 0;
	public const int SIDEMENU06					= 1;
	public const int SIDEMENU05					= 2;
	public const int SIDEMENU04					= 3;
	public const int SIDEMENU03					= 4;
	public const int SIDEMENU08					= 5;
	public const int SIDEMENU09					= 6;
	public const int SIDEMENU10					= 7;
	public const int SIDEMENU11					= 8;
	public const int SIDEMENU12					= 9;
	public const int SIDEMENU01					= 10;
	public const int RESORTIEBUTTON				= 11;
	public const int SORTIEBUTTON				= 12;
	public const int QUESTBUTTON				= 13;
	public const int SHOPBUTTON					= 14;
	public const int GACHABUTTON				= 15;
	public const int STARLOBBYBUTTON			= 16;
	public const int FACTORYBUTTON				= 17;
	public const int TEAMBUTTON					= 18;
	/// <summary>
	/// Each ...BUTTONEFFECT value is its button plus 8, for example RESORTIEBUTTON 11 and
	/// RESORTIEBUTTONEFFECT 19, up to TEAMBUTTON 18 and TEAMBUTTONEFFECT 26.
	/// </summary>
	public const int RESORTIEBUTTONEFFECT		= 19;
	public const int SORTIEBUTTONEFFECT			= 20;
	public const int QUESTBUTTONEFFECT			= 21;
	public const int SHOPBUTTONEFFECT			= 22;
	public const int GACHABUTTONEFFECT			= 23;
	public const int STARLOBBYBUTTONEFFECT		= 24;
	public const int FACTORYBUTTONEFFECT		= 25;
	public const int TEAMBUTTONEFFECT			= 26;
	/// <summary>
	/// Each _PUSH value is its button plus 15, so SORTIEBUTTON 12 gives 27. RESORTIEBUTTON has no
	/// _PUSH entry.
	/// </summary>
	public const int SORTIEBUTTON_PUSH			= 27;
	public const int QUESTBUTTON_PUSH			= 28;
	public const int SHOPBUTTON_PUSH			= 29;
	public const int GACHABUTTON_PUSH			= 30;
	public const int STARLOBBYBUTTON_PUSH		= 31;
	public const int FACTORYBUTTON_PUSH			= 32;
	public const int TEAMBUTTON_PUSH			= 33;
}
