using UnityEngine;

/// <summary>
/// Layer indices 0 to 21. The window parts are interleaved (2_2, 3_1, 2_3, 2_1), so they are not
/// grouped by their first number.
/// </summary>
public class AeEventLoginBonusGetWindow
{
	public const int WIN4 = 0; // Win4
	public const int WIN2_2 = 1; // Win2_2
	public const int WIN3_1 = 2; // Win3_1
	public const int WIN2_3 = 3; // Win2_3
	public const int WIN2_1 = 4; // Win2_1
	public const int WIN1_4 = 5; // Win1_4
	public const int WIN1_3 = 6; // Win1_3
	public const int WIN1_2 = 7; // Win1_2
	public const int WIN1_1 = 8; // Win1_1
	public const int BONUSGETFONT = 9; // BonusGetFont
	public const int BTN_O2_2 = 10; // Btn_O2_2
	public const int BTN_O2_1 = 11; // Btn_O2_1
	public const int BTN_O1_4 = 12; // Btn_O1_4
	public const int BTN_O1_3 = 13; // Btn_O1_3
	public const int BTN_O1_2 = 14; // Btn_O1_2
	public const int BTN_O1_1 = 15; // Btn_O1_1
	public const int BTNFONT = 16; // BtnFont
	public const int DETAILTEXT = 17; // DetailText
	public const int ITEMCOUNT = 18; // ItemCount
	public const int ITEMTEXT = 19; // ItemText
	public const int BUTTONOK = 20; // ButtonOk
	public const int ITEMICON = 21; // ItemIcon
}
