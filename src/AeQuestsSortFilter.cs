/*
 * Declares thirty int constants, 0 to 29, without gaps: frame pieces, an update button group,
 * seven filter buttons and their fonts, then TEXT.
 */
using UnityEngine;

public class AeQuestsSortFilter {
	public const int BLACK = 0;
	public const int BASE_RB = 1;
	public const int BASE_R = 2;
	public const int BASE_RT = 3;
	public const int BASE_B = 4;
	public const int BASE_C = 5;
	public const int BASE_T = 6;
	public const int BASE_LB = 7;
	public const int BASE_L = 8;
	public const int BASE_LT = 9;
	public const int UPDATEBTNR = 10;
	public const int UPDATEBTNC = 11;
	public const int UPDATEBTNL = 12;
	public const int UPDATEBTNFONT = 13;
	public const int UPDATEBTN = 14;
	public const int MONTHLYBTN = 15;
	public const int WEEKLYBTN = 16;
	public const int DAILYBTN = 17;
	public const int ARENABTN = 18;
	public const int EVENTBTN = 19;
	public const int MAINBTN = 20;
	public const int ALLBTN = 21;
	/// <summary>
	/// The font numbers do not follow the values: FILTERBTNFONT7 sits at 25, between FILTERBTNFONT4
	/// and FILTERBTNFONT3, so a font value cannot be computed from its number.
	/// </summary>
	public const int FILTERBTNFONT6 = 22;
	public const int FILTERBTNFONT5 = 23;
	public const int FILTERBTNFONT4 = 24;
	public const int FILTERBTNFONT7 = 25;
	public const int FILTERBTNFONT3 = 26;
	public const int FILTERBTNFONT2 = 27;
	public const int FILTERBTNFONT1 = 28;
	public const int TEXT = 29;
}
