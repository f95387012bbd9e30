/// <summary>
/// Holds only compile-time int constants, one per name, numbered 0 to 73 without gaps in the ASCII
/// order of the names; there are no methods, fields or instances to manage. Numbered groups run
/// consecutively, so a group's values follow from its first member. Because these are const, other
/// assemblies compile the numbers in, and inserting a name mid-list shifts every later value and
/// every use of it.
/// </summary>
public class AtlasGachaResult
{
	public const int ARMSMAIN = 0;
	public const int ARMSSUB = 1;
	public const int BACKBLACK = 2;
	/// <summary>
	/// DETAILFRAMEn is n + 2, from 3 up to 11; the three DETAILFRAMEBASE entries follow at 12 to
	/// 14.
	/// </summary>
	public const int DETAILFRAME1 = 3;
	public const int DETAILFRAME2 = 4;
	public const int DETAILFRAME3 = 5;
	public const int DETAILFRAME4 = 6;
	public const int DETAILFRAME5 = 7;
	public const int DETAILFRAME6 = 8;
	public const int DETAILFRAME7 = 9;
	public const int DETAILFRAME8 = 10;
	public const int DETAILFRAME9 = 11;
	public const int DETAILFRAMEBASE1 = 12;
	public const int DETAILFRAMEBASE2 = 13;
	public const int DETAILFRAMEBASE3 = 14;
	public const int EXPBAR = 15;
	public const int EXPFRAME = 16;
	public const int FONTARMSSTA_ARMOR = 17;
	public const int FONTARMSSTA_BULLETS = 18;
	public const int FONTARMSSTA_DELAY = 19;
	public const int FONTARMSSTA_DPS = 20;
	public const int FONTARMSSTA_ELECTRON = 21;
	public const int FONTARMSSTA_HIT = 22;
	public const int FONTARMSSTA_POWER = 23;
	public const int FONTARMSSTA_RANGE = 24;
	public const int FONTARMSSTA_SCOUT = 25;
	public const int FONTARMSSTA_SHIELD = 26;
	public const int FONTGGSTA = 27;
	public const int FONTLV1 = 28;
	public const int FONTLV2 = 29;
	public const int FRAME = 30;
	public const int GACHARESULTFONT1 = 31;
	public const int GACHARESULTFONT2 = 32;
	public const int GACHARESULTFONT3 = 33;
	public const int GACHARESULTNEW = 34;
	public const int ICONFRAME01 = 35;
	public const int ICONFRAME02 = 36;
	public const int LISTRARITYSTAR1 = 37;
	public const int LISTRARITYSTAR2 = 38;
	public const int LISTRARITYSTAR3 = 39;
	public const int NEXTBTN = 40;
	public const int NEXTFONT1 = 41;
	public const int NEXTFONT2 = 42;
	public const int ONLYGGNAME = 43;
	public const int PARALINE1 = 44;
	public const int PARALINE2 = 45;
	/// <summary>
	/// RANKSTARn is n + 45, so RANKSTAR8 is 53.
	/// </summary>
	public const int RANKSTAR1 = 46;
	public const int RANKSTAR2 = 47;
	public const int RANKSTAR3 = 48;
	public const int RANKSTAR4 = 49;
	public const int RANKSTAR5 = 50;
	public const int RANKSTAR6 = 51;
	public const int RANKSTAR7 = 52;
	public const int RANKSTAR8 = 53;
	public const int SKILLFONT = 54;
	public const int SKILLGAUGE = 55;
	public const int SKILLREMODELING1 = 56;
	public const int SKILREMODELINGFONT1 = 57;
	public const int STANUMK = 58;
	/// <summary>
	/// STARANK0n is n + 58, and STAWINGGn below is n + 64, ending at 71.
	/// </summary>
	public const int STARANK01 = 59;
	public const int STARANK02 = 60;
	public const int STARANK03 = 61;
	public const int STARANK04 = 62;
	public const int STARANK05 = 63;
	public const int STARANK06 = 64;
	public const int STAWINGG1 = 65;
	public const int STAWINGG2 = 66;
	public const int STAWINGG3 = 67;
	public const int STAWINGG4 = 68;
	public const int STAWINGG5 = 69;
	public const int STAWINGG6 = 70;
	public const int STAWINGG7 = 71;
	public const int TITLEOBI1 = 72;
	public const int TITLEOBI2 = 73;
}
