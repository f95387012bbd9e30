/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasEventLoginBonus
{
	/// <summary>
	/// Values run from 0 to 38 with no gaps in ordinal name order. BASELINE follows BASE because a
	/// name sorts after any shorter name it starts with.
	/// </summary>
	public const int BASE = 0;
	public const int BASELINE = 1;
	public const int BLACKBACK = 2;
	public const int BONUSGETFONT = 3;
	public const int BONUSWIN1 = 4;
	public const int BONUSWIN2 = 5;
	public const int BONUSWIN3 = 6;
	public const int BONUSWIN4 = 7;
	public const int CIRCLE1 = 8;
	public const int CIRCLE2 = 9;
	public const int CIRCLE3 = 10;
	public const int CIRCLELINE = 11;
	public const int CIRCLEWHITE = 12;
	public const int DECOPARTS = 13;
	/// <summary>
	/// EVENTCELL1 to 3 each hold _1 and _2 from 14, so cell c and variant v give 14 + 2 × (c - 1) +
	/// (v - 1); EVENTCELL3_2 is 14 + 4 + 1 = 19.
	/// </summary>
	public const int EVENTCELL1_1 = 14;
	public const int EVENTCELL1_2 = 15;
	public const int EVENTCELL2_1 = 16;
	public const int EVENTCELL2_2 = 17;
	public const int EVENTCELL3_1 = 18;
	public const int EVENTCELL3_2 = 19;
	public const int EVENTCELLEF1 = 20;
	public const int EVENTCELLEF2 = 21;
	public const int EVENTCELLEF3 = 22;
	public const int EVENTCELLEF4 = 23;
	public const int EVENTCELLEF5 = 24;
	/// <summary>
	/// GETCIRCLE1 to 4 are 25 to 28, so GETCIRCLE1 + (n - 1) selects entry n.
	/// </summary>
	public const int GETCIRCLE1 = 25;
	public const int GETCIRCLE2 = 26;
	public const int GETCIRCLE3 = 27;
	public const int GETCIRCLE4 = 28;
	public const int GETFONT = 29;
	public const int HINT1 = 30;
	public const int HINT2 = 31;
	public const int HINT3 = 32;
	public const int LOGINTITLELINE1 = 33;
	public const int LOGINTITLELINE2 = 34;
	public const int LOGINTITLELINE3 = 35;
	public const int LOGINTITLELINE4 = 36;
	public const int OKBTN_B1 = 37;
	public const int OKBTN_B2 = 38;
}
