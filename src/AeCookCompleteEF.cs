using UnityEngine;

/// <summary>
/// LOOP and IN number animations. EF09 through FLOWERS1 are a separate layer sequence from 0 to 25,
/// so an equal value from the two sets names different things.
/// </summary>
public class AeCookCompleteEF
{
	public const int LOOP = 0; // ループ
	public const int IN = 1; // イン

	/// <summary>
	/// These twenty-six entries match AeCookNewRecipe's EF09 through FLOWERS1 in order, but there
	/// they are offset by 4.
	/// </summary>
	public const int EF09 = 0; // EF09
	public const int EF08 = 1; // EF08
	public const int EF07 = 2; // EF07
	public const int EF06 = 3; // EF06
	public const int EF05BR = 4; // EF05BR
	public const int EF05BL = 5; // EF05BL
	public const int EF05TR = 6; // EF05TR
	public const int EF05TL = 7; // EF05TL
	public const int EF04 = 8; // EF04
	public const int EF03 = 9; // EF03
	public const int EF02 = 10; // EF02
	public const int EF01 = 11; // EF01
	public const int FLOWERL8 = 12; // FlowerL8
	public const int FLOWERL7 = 13; // FlowerL7
	public const int FLOWERL6 = 14; // FlowerL6
	public const int FLOWERL5 = 15; // FlowerL5
	public const int FLOWERL4 = 16; // FlowerL4
	public const int FLOWERL3 = 17; // FlowerL3
	public const int FLOWERL2 = 18; // FlowerL2
	public const int FLOWERL1 = 19; // FlowerL1
	public const int FLOWERM2 = 20; // FlowerM2
	public const int FLOWERM1 = 21; // FlowerM1
	public const int FLOWERS4 = 22; // FlowerS4
	public const int FLOWERS3 = 23; // FlowerS3
	public const int FLOWERS2 = 24; // FlowerS2
	public const int FLOWERS1 = 25; // FlowerS1
}
