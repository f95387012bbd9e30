using UnityEngine;

/// <summary>
/// Layer indices 0 to 18. The window-piece names match AeCookTop, but the numbers differ, so an
/// index from one table cannot be reused in the other.
/// </summary>
public class AeCookListBase
{
	public const int WINDOWCIRCLE = 0; // WindowCircle
	public const int WINDOWR02 = 1; // WindowR02
	public const int WINDOWR01 = 2; // WindowR01
	public const int WINDOWBR01 = 3; // WindowBR01
	public const int WINDOWBR02 = 4; // WindowBR02
	public const int WINDOWB = 5; // WindowB
	public const int WINDOWBL02 = 6; // WindowBL02
	public const int WINDOWBL01 = 7; // WindowBL01
	public const int WINDOWTL02 = 8; // WindowTL02
	public const int WINDOWTL01 = 9; // WindowTL01
	public const int WINDOWTR02 = 10; // WindowTR02
	public const int WINDOWTR01 = 11; // WindowTR01
	public const int WINDOWL02 = 12; // WindowL02
	public const int WINDOWL01 = 13; // WindowL01
	public const int WINDOWCENTER = 14; // WindowCenter
	public const int COOKSELECT = 15; // CookSelect
	public const int COOKPICKBTN = 16; // CookPickBtn
	public const int COOKINGSELECT = 17; // CookingSelect
	public const int SCROLL = 18; // Scroll
}
