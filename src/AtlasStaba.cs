/*
 * Declares seventeen integer constants valued 0 through 16, dense and in ordinal name order; BASE1
 * to BASE5 hold 0 to 4, so BASEn is n minus 1.
 */
using UnityEngine;

public class AtlasStaba {
	public const int BASE1	= 0;
	public const int BASE2	= 1;
	public const int BASE3	= 2;
	public const int BASE4	= 3;
	public const int BASE5	= 4;
	public const int BLACK	= 5;
	public const int BLUE	= 6;
	public const int PAYBUYBTN	= 7;
	public const int PAYCELL	= 8;
	public const int PAYFONT2	= 9;
	public const int PAYLAWFONT1	= 10;
	public const int PAYLAWFONT2	= 11;
	public const int PAYLINE1	= 12;
	public const int PAYLINE2	= 13;
	public const int PAYSTAR	= 14;
	public const int PAYTITLE1	= 15;
	public const int RETURNBTN	= 16;
}
