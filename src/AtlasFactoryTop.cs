/// <summary>
/// Defines int constants 0 to 58 with no gaps or repeats, in the ordinal character order of the
/// names, so number suffixes without zero padding leave numeric order once they pass nine.
/// </summary>
public class AtlasFactoryTop {

	public const int BTNBASE1 = 0;
	public const int BTNBASE2 = 1;
	public const int BTNBASE3 = 2;
	/// <summary>
	/// BTNFONT1 is 3 and BTNFONT10 to BTNFONT14 take 4 to 8, so BTNFONT2 is 9 and BTNFONT9 is 16;
	/// BTNFONT1 + 1 lands on BTNFONT10, not BTNFONT2.
	/// </summary>
	public const int BTNFONT1 = 3;
	public const int BTNFONT10 = 4;
	public const int BTNFONT11 = 5;
    public const int BTNFONT12 = 6;
    public const int BTNFONT13 = 7;
    public const int BTNFONT14 = 8;
    public const int BTNFONT2 = 9;
	public const int BTNFONT3 = 10;
	public const int BTNFONT4 = 11;
	public const int BTNFONT5 = 12;
	public const int BTNFONT6 = 13;
	public const int BTNFONT7 = 14;
	public const int BTNFONT8 = 15;
	public const int BTNFONT9 = 16;
	/// <summary>
	/// DECOPARTS follows the same pattern: DECOPARTS1 is 17, DECOPARTS10 is 18, DECOPARTS11 is 19,
	/// then DECOPARTS2 is 20 through DECOPARTS9 at 27.
	/// </summary>
	public const int DECOPARTS1 = 17;
	public const int DECOPARTS10 = 18;
	public const int DECOPARTS11 = 19;
	public const int DECOPARTS2 = 20;
	public const int DECOPARTS3 = 21;
	public const int DECOPARTS4 = 22;
	public const int DECOPARTS5 = 23;
	public const int DECOPARTS6 = 24;
	public const int DECOPARTS7 = 25;
	public const int DECOPARTS8 = 26;
	public const int DECOPARTS9 = 27;
	/// <summary>
	/// FACTORYWIN01 to FACTORYWIN23 use two-digit suffixes, so they run in numeric order from 28 to
	/// 50 and FACTORYWIN01 + k - 1 gives FACTORYWINk.
	/// </summary>
	public const int FACTORYWIN01 = 28;
	public const int FACTORYWIN02 = 29;
	public const int FACTORYWIN03 = 30;
	public const int FACTORYWIN04 = 31;
	public const int FACTORYWIN05 = 32;
	public const int FACTORYWIN06 = 33;
	public const int FACTORYWIN07 = 34;
	public const int FACTORYWIN08 = 35;
	public const int FACTORYWIN09 = 36;
	public const int FACTORYWIN10 = 37;
	public const int FACTORYWIN11 = 38;
	public const int FACTORYWIN12 = 39;
	public const int FACTORYWIN13 = 40;
	public const int FACTORYWIN14 = 41;
	public const int FACTORYWIN15 = 42;
	public const int FACTORYWIN16 = 43;
	public const int FACTORYWIN17 = 44;
    public const int FACTORYWIN18 = 45;
	public const int FACTORYWIN19 = 46;
    public const int FACTORYWIN20 = 47;
    public const int FACTORYWIN21 = 48;
    public const int FACTORYWIN22 = 49;
    public const int FACTORYWIN23 = 50;
	public const int FACTORYWINWHITE1 = 51;
	public const int FACTORYWINWHITE2 = 52;
	public const int REPAIRMARK = 53;
	public const int REPAIRMARKFONT = 54;
	public const int REPAIRMARKRING = 55;
	public const int TITLEFONT1 = 56;
	public const int TITLEFONT2 = 57;
	public const int TITLEFONT3 = 58;

}
