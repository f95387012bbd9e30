/// <summary>
/// Defines fifty-eight consecutive int indices 0 to 57, from BG through QUESTCATEGORY, with no
/// gaps. Numbered runs do not all follow their suffixes, so each value must be read from its own
/// line. Callers compile these const values in and need rebuilding when one changes.
/// </summary>
public class AeProbeResultDetail
{
	public const int BG = 0;

	public const int BASE = 1;

	public const int CIRCLE2 = 2;

	public const int CIRCLE1 = 3;

	public const int KAZARI = 4;

	public const int BASEOUTLINEB = 5;

	public const int BASEOUTLINEBR = 6;

	public const int BASEOUTLINER = 7;

	public const int BASEOUTLINEBL = 8;

	public const int BASEOUTLINEL = 9;

	public const int BASEOUTLINETL = 10;

	public const int BASEOUTLINETR = 11;

	public const int BASEOUTLINET = 12;

	public const int FONTBASE1 = 13;

	public const int FONTBASE2 = 14;

	public const int FONTS02 = 15;

	public const int FONTM01 = 16;

	public const int FONTM02 = 17;

	public const int FONTL01 = 18;

	/// <summary>
	/// INSIDELINE1 to INSIDELINE9 take 19 to 27, so INSIDELINEn equals 18 plus n.
	/// </summary>
	public const int INSIDELINE1 = 19;

	public const int INSIDELINE2 = 20;

	public const int INSIDELINE3 = 21;

	public const int INSIDELINE4 = 22;

	public const int INSIDELINE5 = 23;

	public const int INSIDELINE6 = 24;

	public const int INSIDELINE7 = 25;

	public const int INSIDELINE8 = 26;

	public const int INSIDELINE9 = 27;

	/// <summary>
	/// ITEMCELL1 to ITEMCELL4 take 28 to 31 in suffix order.
	/// </summary>
	public const int ITEMCELL1 = 28;

	public const int ITEMCELL2 = 29;

	public const int ITEMCELL3 = 30;

	public const int ITEMCELL4 = 31;

	/// <summary>
	/// RESOURCEICON4 down to RESOURCEICON1 take 32 to 35, but RESOURCE3, 2 and 1 take 36 to 38 and
	/// RESOURCE4 comes last at 39, so neither run is a fixed offset from its suffix.
	/// </summary>
	public const int RESOURCEICON4 = 32;

	public const int RESOURCEICON3 = 33;

	public const int RESOURCEICON2 = 34;

	public const int RESOURCEICON1 = 35;

	public const int RESOURCE3 = 36;

	public const int RESOURCE2 = 37;

	public const int RESOURCE1 = 38;

	public const int RESOURCE4 = 39;

	public const int USERRANK = 40;

	public const int EXPFONTNEXT = 41;

	public const int NEXTEXP = 42;

	public const int GETEXP = 43;

	public const int USERLEVEL = 44;

	public const int USERNAME = 45;

	/// <summary>
	/// RESULTCELL_GIRLS6 down to RESULTCELL_GIRLS1 take 46 to 51, so RESULTCELL_GIRLSn equals 52
	/// minus n; RESULTCELL_GIRLS1 is 52 - 1 = 51.
	/// </summary>
	public const int RESULTCELL_GIRLS6 = 46;

	public const int RESULTCELL_GIRLS5 = 47;

	public const int RESULTCELL_GIRLS4 = 48;

	public const int RESULTCELL_GIRLS3 = 49;

	public const int RESULTCELL_GIRLS2 = 50;

	public const int RESULTCELL_GIRLS1 = 51;

	public const int PROBETEAM = 52;

	public const int NEXTBTN = 53;

	public const int RESULTLINE = 54;

	public const int RESULT = 55;

	public const int QUESTTITLE = 56;

	public const int QUESTCATEGORY = 57;
}
