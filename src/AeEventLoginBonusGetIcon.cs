using UnityEngine;

/// <summary>
/// Four animation numbers from 0 to 3, followed by a separate layer set from 0 to 35 that shares
/// those values.
/// </summary>
public class AeEventLoginBonusGetIcon
{
	public const int LOOP = 0; // ループ
	public const int GET2 = 1; // Get2
	public const int GET1 = 2; // Get1
	public const int CIRCLE = 3; // Circle

	/// <summary>
	/// CELLCOVEREF7 at 6 comes after EF1. The GETCIRCLE and EFCELL numbers also do not follow name
	/// order, so look them up by name.
	/// </summary>
	public const int CELLCOVEREF6 = 0; // CellCoverEf6
	public const int CELLCOVEREF5 = 1; // CellCoverEf5
	public const int CELLCOVEREF4 = 2; // CellCoverEf4
	public const int CELLCOVEREF3 = 3; // CellCoverEf3
	public const int CELLCOVEREF2 = 4; // CellCoverEf2
	public const int CELLCOVEREF1 = 5; // CellCoverEf1
	public const int CELLCOVEREF7 = 6; // CellCoverEf7
	public const int CIRCLELINE4 = 7; // CircleLine4
	public const int CIRCLELINE3 = 8; // CircleLine3
	public const int CIRCLELINE2 = 9; // CircleLine2
	public const int CIRCLELINE1 = 10; // CircleLine1
	public const int CIRCLEWHITE4 = 11; // CircleWhite4
	public const int CIRCLEWHITE3 = 12; // CircleWhite3
	public const int CIRCLEWHITE2 = 13; // CircleWhite2
	public const int CIRCLEWHITE1 = 14; // CircleWhite1
	public const int GETCIRCLE1 = 15; // GetCircle1
	public const int GETCIRCLE4 = 16; // GetCircle4
	public const int GETCIRCLE3EF = 17; // GetCircle3Ef
	public const int GETCIRCLE3 = 18; // GetCircle3
	public const int GETCIRCLE2 = 19; // GetCircle2
	public const int GETCIRCLEEF = 20; // GetCircleEf
	public const int GETFONT = 21; // GetFont
	public const int GETFONTEF2 = 22; // GetFontEf2
	public const int GETFONTEF = 23; // GetFontEf
	public const int EFCELL1_3 = 24; // EfCell1_3
	public const int EFCELL1_2 = 25; // EfCell1_2
	public const int EFCELL1_1 = 26; // EfCell1_1
	public const int EFCELL2_3 = 27; // EfCell2_3
	public const int EFCELL2_2 = 28; // EfCell2_2
	public const int EFCELL2_1 = 29; // EfCell2_1
	public const int EFCELL3_3 = 30; // EfCell3_3
	public const int EFCELL3_2 = 31; // EfCell3_2
	public const int EFCELL3_1 = 32; // EfCell3_1
	public const int EFCELL4 = 33; // EfCell4
	public const int EFLINE1 = 34; // EfLine1
	public const int EFLINE2 = 35; // EfLine2
}
