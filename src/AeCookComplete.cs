using UnityEngine;

/// <summary>
/// Two separate index sets share this class: LOOP and IN (0 and 1) pick an animation, while
/// GIRLSPOS through COOKNEW (0 to 37) pick a layer. Because the values overlap, mixing them
/// compiles but targets the wrong item.
/// </summary>
public class AeCookComplete
{
	public const int LOOP = 0; // ループ
	public const int IN = 1; // イン

	/// <summary>
	/// Layer indices run 0 to 37 with no gaps. An entry has to be renumbered whenever the layer
	/// order it mirrors changes.
	/// </summary>
	public const int GIRLSPOS = 0; // GIRLSPOS
	public const int COOKRECOVERY = 1; // CookRecovery
	public const int COOKINGICON = 2; // CookingIcon
	public const int COOKFRAME11 = 3; // CookFrame11
	public const int COOKFRAME10 = 4; // CookFrame10
	public const int COOKFRAME9 = 5; // CookFrame9
	public const int COOKFRAME8 = 6; // CookFrame8
	public const int COOKFRAME7 = 7; // CookFrame7
	public const int COOKFRAME6 = 8; // CookFrame6
	public const int COOKFRAME5 = 9; // CookFrame5
	public const int COOKFRAME4 = 10; // CookFrame4
	public const int COOKFRAME3 = 11; // CookFrame3
	public const int COOKFRAME2 = 12; // CookFrame2
	public const int COOKFRAME1 = 13; // CookFrame1
	public const int COOKCOMPLETEC01 = 14; // CookCompleteC01
	public const int COOKCOMPLETEB01 = 15; // CookCompleteB01
	public const int COOKCOMPLETEA01 = 16; // CookCompleteA01
	public const int SHINE5 = 17; // Shine5
	public const int SHINE4 = 18; // Shine4
	public const int SHINE3 = 19; // Shine3
	public const int SHINE2 = 20; // Shine2
	public const int SHINE1 = 21; // Shine1
	public const int MESSAGEWIN3 = 22; // MessageWin3
	public const int MESSAGEWIN2 = 23; // MessageWin2
	public const int MESSAGEWIN1 = 24; // MessageWin1
	public const int COOKCOMPLETECOMMENT = 25; // CookCompleteComment
	public const int COMPLETEOKBTN03 = 26; // CompleteOkBtn03
	public const int COMPLETEOKBTN02 = 27; // CompleteOkBtn02
	public const int COMPLETEOKBTN01 = 28; // CompleteOkBtn01
	public const int COMPLETEOKFONT = 29; // CompleteOkFont
	public const int COMPLETEOKBTN = 30; // CompleteOkBtn
	public const int FOODSICONPOS4 = 31; // FoodsIconPos4
	public const int FOODSICONPOS3 = 32; // FoodsIconPos3
	public const int FOODSICONPOS2 = 33; // FoodsIconPos2
	public const int FOODSICONPOS1 = 34; // FoodsIconPos1
	public const int COOKCOMPLETEEFFECT = 35; // CookCompleteEffect
	public const int COOKCOMPLETENAME = 36; // CookCompleteName
	public const int COOKNEW = 37; // CookNew
}
