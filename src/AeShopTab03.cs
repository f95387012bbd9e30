/*
 * Names 15 integer indices, 0 through 14, identical to AeShopTab01; TABON and TABFONTON close the
 * run at 13 and 14, after all five buttons and fonts.
 */
using UnityEngine;

public class AeShopTab03
{
	public const int TABBASE = 0;
	public const int OUTLINEB = 1;
	public const int OUTLINET = 2;
	public const int TABBUTTON1 = 3;
	public const int TABBUTTON2 = 4;
	public const int TABBUTTON3 = 5;
	public const int TABBUTTON4 = 6;
	public const int TABBUTTON5 = 7;
	public const int TABFONT1 = 8;
	public const int TABFONT2 = 9;
	public const int TABFONT3 = 10;
	public const int TABFONT4 = 11;
	public const int TABFONT5 = 12;
	public const int TABON = 13;
	public const int TABFONTON = 14;
}
