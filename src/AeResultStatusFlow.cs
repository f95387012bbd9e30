/// <summary>
/// Defines two int numberings. IN, LOOP, GAGE_IN, GAGE_LOOP and OUT take 0 to 4. Forty-four further
/// constants restart at 0 and run to HPENEMY1 at 43, so values overlap across the groups; for
/// instance, OUT and BASEOUTLINETL are both 4.
/// </summary>
public class AeResultStatusFlow
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int GAGE_IN = 2;

	public const int GAGE_LOOP = 3;

	public const int OUT = 4;

	public const int BASE = 0;

	public const int GRADATION = 1;

	public const int BASEOUTLINET = 2;

	public const int BASEOUTLINETR = 3;

	public const int BASEOUTLINETL = 4;

	public const int BASEOUTLINEL = 5;

	public const int BASEOUTLINER = 6;

	public const int BASEOUTLINEBL = 7;

	public const int BASEOUTLINEB = 8;

	public const int BASEOUTLINEBR = 9;

	/// <summary>
	/// DECOLINE1_5 down to DECOLINE1_1 take 10 to 14, while DECOLINE2_1 up to DECOLINE2_5 take 15
	/// to 19, so the two runs count in opposite suffix orders.
	/// </summary>
	public const int DECOLINE1_5 = 10;

	public const int DECOLINE1_4 = 11;

	public const int DECOLINE1_3 = 12;

	public const int DECOLINE1_2 = 13;

	public const int DECOLINE1_1 = 14;

	public const int DECOLINE2_1 = 15;

	public const int DECOLINE2_2 = 16;

	public const int DECOLINE2_3 = 17;

	public const int DECOLINE2_4 = 18;

	public const int DECOLINE2_5 = 19;

	public const int FONTL01 = 20;

	public const int INSIDELINE2 = 21;

	public const int INSIDELINE1 = 22;

	public const int LABELBASE2_2 = 23;

	public const int LABELBASE2_1 = 24;

	public const int LABELBASE1_2 = 25;

	public const int LABELBASE1_1 = 26;

	public const int LABELFONT2_2 = 27;

	public const int LABELFONT2_1 = 28;

	public const int LABELFONT1_2 = 29;

	public const int LABELFONT1_1 = 30;

	public const int GAGEPOS = 31;

	public const int HPGIRLSBIG = 32;

	/// <summary>
	/// HPGIRLS5 down to HPGIRLS1 take 33 to 37 and HPENEMY5 down to HPENEMY1 take 39 to 43, so
	/// HPENEMYn is HPGIRLSn plus 6; the BIG entries sit just before each run, at 32 and 38.
	/// </summary>
	public const int HPGIRLS5 = 33;

	public const int HPGIRLS4 = 34;

	public const int HPGIRLS3 = 35;

	public const int HPGIRLS2 = 36;

	public const int HPGIRLS1 = 37;

	public const int HPENEMYBIG = 38;

	public const int HPENEMY5 = 39;

	public const int HPENEMY4 = 40;

	public const int HPENEMY3 = 41;

	public const int HPENEMY2 = 42;

	public const int HPENEMY1 = 43;
}
