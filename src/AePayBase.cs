/*
 * Declares thirty-two int constants running from 0 to 31 without gaps, one distinct value per
 * name.
 */
using UnityEngine;

public class AePayBase {
	public const int PAYSHADOW = 0;
	public const int PAYBASE = 1;
	public const int BASEGRADATIONL = 2;
	public const int BASEGRADATIONR = 3;
	public const int PAYDECOPARTS2 = 4;
	public const int PAYDECOPARTS1 = 5;
	/// <summary>
	/// The AREABASE entries list the bottom pieces first, then the two sides, then the top pieces,
	/// with the centre AREABASEC last at 14.
	/// </summary>
	public const int AREABASEBL = 6;
	public const int AREABASEB = 7;
	public const int AREABASEBR = 8;
	public const int AREABASEL = 9;
	public const int AREABASER = 10;
	public const int AREABASETL = 11;
	public const int AREABASETR = 12;
	public const int AREABASET = 13;
	public const int AREABASEC = 14;
	public const int LINEB = 15;
	public const int LINET = 16;
	public const int CORNER1 = 17;
	public const int CORNER2 = 18;
	public const int CORNER3 = 19;
	public const int CORNER4 = 20;
	public const int DECOLINE1 = 21;
	public const int TITLE2 = 22;
	public const int TITLE1 = 23;
	public const int SCROLLBAR = 24;
	public const int SCROLLAREA = 25;
	/// <summary>
	/// The two web button sets share one layout: each entry of the second set is its first-set
	/// counterpart plus 3, for example PAYWEBBTN2 = 27 + 3 = 30.
	/// </summary>
	public const int SHADOWPAYWEBBTN1 = 26;
	public const int PAYWEBBTN1 = 27;
	public const int PAYLAWFONT1 = 28;
	public const int SHADOWPAYWEBBTN2 = 29;
	public const int PAYWEBBTN2 = 30;
	public const int PAYLAWFONT2 = 31;
}
