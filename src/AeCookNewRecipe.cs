using UnityEngine;

/// <summary>
/// LOOP and IN number animations. The layer indices from 0 to 89 are a separate sequence and share
/// values with them.
/// </summary>
public class AeCookNewRecipe
{
	public const int LOOP = 0; // ループ
	public const int IN = 1; // イン

	/// <summary>
	/// The four COOKNEWBG layers come first and push everything else up. EF09 through FLOWERS1 sit
	/// 4 above their AeCookCompleteEF values, for example EF01 is 11 there and 15 here.
	/// </summary>
	public const int COOKNEWBG4 = 0; // CookNewBG4
	public const int COOKNEWBG3 = 1; // CookNewBG3
	public const int COOKNEWBG2 = 2; // CookNewBG2
	public const int COOKNEWBG1 = 3; // CookNewBG1
	public const int EF09 = 4; // EF09
	public const int EF08 = 5; // EF08
	public const int EF07 = 6; // EF07
	public const int EF06 = 7; // EF06
	public const int EF05BR = 8; // EF05BR
	public const int EF05BL = 9; // EF05BL
	public const int EF05TR = 10; // EF05TR
	public const int EF05TL = 11; // EF05TL
	public const int EF04 = 12; // EF04
	public const int EF03 = 13; // EF03
	public const int EF02 = 14; // EF02
	public const int EF01 = 15; // EF01
	public const int FLOWERL8 = 16; // FlowerL8
	public const int FLOWERL7 = 17; // FlowerL7
	public const int FLOWERL6 = 18; // FlowerL6
	public const int FLOWERL5 = 19; // FlowerL5
	public const int FLOWERL4 = 20; // FlowerL4
	public const int FLOWERL3 = 21; // FlowerL3
	public const int FLOWERL2 = 22; // FlowerL2
	public const int FLOWERL1 = 23; // FlowerL1
	public const int FLOWERM2 = 24; // FlowerM2
	public const int FLOWERM1 = 25; // FlowerM1
	public const int FLOWERS4 = 26; // FlowerS4
	public const int FLOWERS3 = 27; // FlowerS3
	public const int FLOWERS2 = 28; // FlowerS2
	public const int FLOWERS1 = 29; // FlowerS1
	/// <summary>
	/// GIRLSPOS through COOKNEW repeat the AeCookComplete layer list in the same order, shifted up
	/// by 30. For example COOKNEW is 37 there and 67 here. Code shared between the two screens has
	/// to add this offset.
	/// </summary>
	public const int GIRLSPOS = 30; // GIRLSPOS
	public const int COOKRECOVERY = 31; // CookRecovery
	public const int COOKINGICON = 32; // CookingIcon
	public const int COOKFRAME11 = 33; // CookFrame11
	public const int COOKFRAME10 = 34; // CookFrame10
	public const int COOKFRAME9 = 35; // CookFrame9
	public const int COOKFRAME8 = 36; // CookFrame8
	public const int COOKFRAME7 = 37; // CookFrame7
	public const int COOKFRAME6 = 38; // CookFrame6
	public const int COOKFRAME5 = 39; // CookFrame5
	public const int COOKFRAME4 = 40; // CookFrame4
	public const int COOKFRAME3 = 41; // CookFrame3
	public const int COOKFRAME2 = 42; // CookFrame2
	public const int COOKFRAME1 = 43; // CookFrame1
	public const int COOKCOMPLETEC01 = 44; // CookCompleteC01
	public const int COOKCOMPLETEB01 = 45; // CookCompleteB01
	public const int COOKCOMPLETEA01 = 46; // CookCompleteA01
	public const int SHINE5 = 47; // Shine5
	public const int SHINE4 = 48; // Shine4
	public const int SHINE3 = 49; // Shine3
	public const int SHINE2 = 50; // Shine2
	public const int SHINE1 = 51; // Shine1
	public const int MESSAGEWIN3 = 52; // MessageWin3
	public const int MESSAGEWIN2 = 53; // MessageWin2
	public const int MESSAGEWIN1 = 54; // MessageWin1
	public const int COOKCOMPLETECOMMENT = 55; // CookCompleteComment
	public const int COMPLETEOKBTN03 = 56; // CompleteOkBtn03
	public const int COMPLETEOKBTN02 = 57; // CompleteOkBtn02
	public const int COMPLETEOKBTN01 = 58; // CompleteOkBtn01
	public const int COMPLETEOKFONT = 59; // CompleteOkFont
	public const int COMPLETEOKBTN = 60; // CompleteOkBtn
	public const int FOODSICONPOS4 = 61; // FoodsIconPos4
	public const int FOODSICONPOS3 = 62; // FoodsIconPos3
	public const int FOODSICONPOS2 = 63; // FoodsIconPos2
	public const int FOODSICONPOS1 = 64; // FoodsIconPos1
	public const int COOKCOMPLETEEFFECT = 65; // CookCompleteEffect
	public const int COOKCOMPLETENAME = 66; // CookCompleteName
	public const int COOKNEW = 67; // CookNew
	/// <summary>
	/// The particle numbers are out of name order, with PARTICLE6 at 70 falling between PARTICLE4
	/// and PARTICLE3. Pick indices by name, not by counting.
	/// </summary>
	public const int PARTICLE5 = 68; // Particle5
	public const int PARTICLE4 = 69; // Particle4
	public const int PARTICLE6 = 70; // Particle6
	public const int PARTICLE3 = 71; // Particle3
	public const int PARTICLE2 = 72; // Particle2
	public const int PARTICLE1 = 73; // Particle1
	public const int COOKCIRCLEEF4 = 74; // CookCircleEF4
	public const int COOKCIRCLEEF3 = 75; // CookCircleEF3
	public const int COOKCIRCLEEF2 = 76; // CookCircleEF2
	public const int COOKCIRCLEEF1 = 77; // CookCircleEF1
	public const int CIRCLE2_3 = 78; // Circle2_3
	public const int CIRCLE2_2 = 79; // Circle2_2
	public const int CIRCLE2_1 = 80; // Circle2_1
	public const int CIRCLE1_4 = 81; // Circle1_4
	public const int CIRCLE1_3 = 82; // Circle1_3
	public const int CIRCLE1_2 = 83; // Circle1_2
	public const int CIRCLE1_1 = 84; // Circle1_1
	/// <summary>
	/// BLACK at 85 and WHITE at 89 sit near the end of the sequence and are not the first or last
	/// entries.
	/// </summary>
	public const int BLACK = 85; // BLACK
	public const int COOKNEWLINE2 = 86; // CookNewLine2
	public const int COOKNEWLINE1 = 87; // CookNewLine1
	public const int COOKNEWFONT = 88; // CookNewFont
	public const int WHITE = 89; // WHITE
}
