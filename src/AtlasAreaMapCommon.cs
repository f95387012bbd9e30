/// <summary>
/// Declares thirty-four integer constants numbered 0 to 33, with no gaps or repeats. The names
/// appear in alphabetical order, and each value is its position in that order. A name added at its
/// alphabetical place without renumbering would collide with the next value. Because the values are
/// const, readers in other assemblies pick up any renumbering only after they are rebuilt.
/// </summary>
public class AtlasAreaMapCommon{
	public const int AREAMAPBACK               = 0;
	/// <summary>
	/// AREAMAPCLEARn equals n for n from 1 to 4, since AREAMAPBACK holds 0.
	/// </summary>
	public const int AREAMAPCLEAR1             = 1;
	public const int AREAMAPCLEAR2             = 2;
	public const int AREAMAPCLEAR3             = 3;
	public const int AREAMAPCLEAR4             = 4;
	public const int AREAMAPDROPCELL           = 5;
	public const int AREAMAPDROPLIST           = 6;
	public const int AREAMAPDROPLOGBUTTON      = 7;
	public const int AREAMAPMINIWINDOW         = 8;
	public const int AREAMAPNEW1               = 9;
	public const int AREAMAPNEW2               = 10;
	public const int AREAMAPSHADOW             = 11;
	public const int AREAMAPTARGET1            = 12;
	public const int AREAMAPTARGET2            = 13;
	public const int BACKBLACK                 = 14;
	/// <summary>
	/// The six DROPICON values run 15 to 20 in alphabetical order of their suffix, from FOOD to SG.
	/// </summary>
	public const int DROPICON_FOOD             = 15;
	public const int DROPICON_GG               = 16;
	public const int DROPICON_ITEM             = 17;
	public const int DROPICON_MATERIAL         = 18;
	public const int DROPICON_RESOURCE         = 19;
	public const int DROPICON_SG               = 20;
	public const int PROBEMINIWINDOW           = 21;
	public const int PROBERETURNBUTTON         = 22;
	/// <summary>
	/// PROBESITUATIONn equals 22 plus n and PROBETEAMn equals 28 plus n, so PROBETEAM0 is 28 and
	/// PROBETEAM3 is 31. PROBETEAMFACE follows at 32.
	/// </summary>
	public const int PROBESITUATION1           = 23;
	public const int PROBESITUATION2           = 24;
	public const int PROBESITUATION3           = 25;
	public const int PROBESITUATION4           = 26;
	public const int PROBETARGET1              = 27;
	public const int PROBETEAM0                = 28;
	public const int PROBETEAM1                = 29;
	public const int PROBETEAM2                = 30;
	public const int PROBETEAM3                = 31;
	public const int PROBETEAMFACE             = 32;
	public const int SRANKCLEAR                = 33;
}
