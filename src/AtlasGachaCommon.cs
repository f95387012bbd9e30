/// <summary>
/// Defines int constants 0 to 36 with no gaps or repeats, in the ordinal character order of the
/// names.
/// </summary>
public class AtlasGachaCommon {

	//ガチャ共通
	public const int BONUSICON = 0;
	public const int BOXINFOBTN = 1;
	public const int BTNOBI1 = 2;
	public const int CIRCLE1 = 3;
	public const int CIRCLE2 = 4;
	public const int CREDITS = 5;
	public const int EVENTBTN = 6;
	/// <summary>
	/// EV_TIKETWIN1 to EV_TIKETWIN4 (7 to 10) follow EVENTBTN (6) because '_' sorts after every
	/// capital letter.
	/// </summary>
	public const int EV_TIKETWIN1 = 7;
	public const int EV_TIKETWIN2 = 8;
	public const int EV_TIKETWIN3 = 9;
	public const int EV_TIKETWIN4 = 10;
	/// <summary>
	/// GACHABTN (11) precedes GACHABTN1 and GACHABTN2 (12, 13) because it is their prefix.
	/// </summary>
	public const int GACHABTN = 11;
	public const int GACHABTN1 = 12;
	public const int GACHABTN2 = 13;
	public const int GACHADETAILBTN = 14;
	public const int GACHALIMIT1 = 15;
	public const int GACHALIMIT2 = 16;
	public const int GACHALIMIT3 = 17;
	public const int GACHAMAINBASE1 = 18;
	public const int GACHAMAINBASE2 = 19;
	public const int GACHAMAINBASE3 = 20;
	public const int GACHAMAINBASE4 = 21;
	public const int GACHATAB1 = 22;
	public const int GACHATAB2 = 23;
	public const int GRADATION = 24;
	public const int HELPBTN = 25;
	public const int ITEMBUYBTN = 26;
	public const int PRIVILEGE01 = 27;
	public const int REMAINDER1 = 28;
	public const int REMAINDER2 = 29;
	public const int RESETBTN1 = 30;
	public const int RESETBTN2 = 31;
	public const int TABWIN1 = 32;
	public const int TABWIN2 = 33;
	public const int TABWIN3 = 34;
	public const int TABWIN4 = 35;
	/// <summary>
	/// TIKETWIN at 36 is the highest value.
	/// </summary>
	public const int TIKETWIN = 36;
}
