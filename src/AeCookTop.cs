using UnityEngine;

/// <summary>
/// Layer indices 0 to 36 with no gaps. The window-piece values differ from AeCookListBase's entries
/// of the same name.
/// </summary>
public class AeCookTop
{
	public const int GIRLSPOS = 0; // GIRLSPOS
	public const int WINDOWBR01 = 1; // WindowBR01
	public const int WINDOWBR02 = 2; // WindowBR02
	public const int WINDOWBL02 = 3; // WindowBL02
	public const int WINDOWBL01 = 4; // WindowBL01
	public const int WINDOWB = 5; // WindowB
	public const int WINDOWR02 = 6; // WindowR02
	public const int WINDOWR01 = 7; // WindowR01
	public const int WINDOWT = 8; // WindowT
	public const int WINDOWTR = 9; // WindowTR
	public const int WINDOWL = 10; // WindowL
	public const int WINDOWCENTER = 11; // WindowCenter
	public const int COOKNEEDFOODS = 12; // CookNeedFoods
	public const int HINTBASE = 13; // HintBase
	public const int HINT3 = 14; // Hint3
	public const int HINT2 = 15; // Hint2
	public const int HINT1 = 16; // Hint1
	public const int HINTFONT = 17; // HintFont
	public const int MESSAGEWIN3 = 18; // MessageWin3
	public const int MESSAGEWIN2 = 19; // MessageWin2
	public const int MESSAGEWIN1 = 20; // MessageWin1
	public const int COMMENT = 21; // Comment
	public const int COOKGIRLSCHANGEBTN = 22; // CookGirlsChangeBtn
	/// <summary>
	/// The normal and gray confirm-button layer groups each keep separate indices, 23–26 and 27–30.
	/// </summary>
	public const int COOKCONFIRMBTN3 = 23; // CookConfirmBtn3
	public const int COOKCONFIRMBTN2 = 24; // CookConfirmBtn2
	public const int COOKCONFIRMBTN1 = 25; // CookConfirmBtn1
	public const int COOKCONFIRMFONT = 26; // CookConfirmFont
	public const int COOKCONFIRMBTNGRAY3 = 27; // CookConfirmBtnGray3
	public const int COOKCONFIRMBTNGRAY2 = 28; // CookConfirmBtnGray2
	public const int COOKCONFIRMBTNGRAY1 = 29; // CookConfirmBtnGray1
	public const int COOKCONFIRMFONTGRAY = 30; // CookConfirmFontGray
	public const int COOKCONFIRMBTN = 31; // CookConfirmBtn
	public const int COOKSELECTWINDOW = 32; // CookSelectWindow
	public const int FOODSICONPOS4 = 33; // FoodsIconPos4
	public const int FOODSICONPOS3 = 34; // FoodsIconPos3
	public const int FOODSICONPOS2 = 35; // FoodsIconPos2
	public const int FOODSICONPOS1 = 36; // FoodsIconPos1
}
