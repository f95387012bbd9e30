/// <summary>
/// Declares ninety-six integer constants numbered 0 to 95 in declaration order, with no gaps or
/// repeats. The first eleven names, FRAMER through WINLINELT at 0 to 10, carry the same values in
/// AeTeamUnitGirls. Same-named constants in the two classes part ways after that, because the
/// numbered WINLINE runs differ in length. Numbered runs count their suffix down as the value
/// rises, so each can be checked by a formula. TAPAREASTATUS is the highest value, which puts the
/// count at 96.
/// </summary>
public class AeTeamUnitGG {

    public const int FRAMER           = 0;
    public const int FRAMEC           = 1;
    public const int FRAMEL           = 2;
    public const int WINLINERB        = 3;
    public const int WINLINEB         = 4;
    public const int WINLINELB        = 5;
    public const int WINLINER         = 6;
    public const int WINLINEL         = 7;
    public const int WINLINERT        = 8;
    public const int WINLINET         = 9;
    public const int WINLINELT        = 10;
    /// <summary>
    /// WINLINEn equals 38 minus n, so WINLINE27 is 11 and WINLINE1 is 37.
    /// </summary>
    public const int WINLINE27        = 11;
    public const int WINLINE26        = 12;
    public const int WINLINE25        = 13;
    public const int WINLINE24        = 14;
    public const int WINLINE23        = 15;
    public const int WINLINE22        = 16;
    public const int WINLINE21        = 17;
    public const int WINLINE20        = 18;
    public const int WINLINE19        = 19;
    public const int WINLINE18        = 20;
    public const int WINLINE17        = 21;
    public const int WINLINE16        = 22;
    public const int WINLINE15        = 23;
    public const int WINLINE14        = 24;
    public const int WINLINE13        = 25;
    public const int WINLINE12        = 26;
    public const int WINLINE11        = 27;
    public const int WINLINE10        = 28;
    public const int WINLINE9         = 29;
    public const int WINLINE8         = 30;
    public const int WINLINE7         = 31;
    public const int WINLINE6         = 32;
    public const int WINLINE5         = 33;
    public const int WINLINE4         = 34;
    public const int WINLINE3         = 35;
    public const int WINLINE2         = 36;
    public const int WINLINE1         = 37;
    /// <summary>
    /// The five SKILLLINE values 38 to 42 run LB, B, RB, R, RT.
    /// </summary>
    public const int SKILLLINELB      = 38;
    public const int SKILLLINEB       = 39;
    public const int SKILLLINERB      = 40;
    public const int SKILLLINER       = 41;
    public const int SKILLLINERT      = 42;
    /// <summary>
    /// TYPEFRAMER is 43 here but 42 in AeTeamUnitGirls, so names from this point on cannot be
    /// carried between the two classes.
    /// </summary>
    public const int TYPEFRAMER       = 43;
    public const int TYPEFRAMEC       = 44;
    public const int TYPEFRAMEL       = 45;
    public const int GGSKILL3         = 46;
    public const int GGSKILL2         = 47;
    public const int GGSKILL1         = 48;
    public const int THRUSTER         = 49;
    public const int THRUSTERFONT     = 50;
    public const int ARMOR            = 51;
    public const int ARMORFONT        = 52;
    public const int ICONWIN2R        = 53;
    public const int ICONWIN2C        = 54;
    public const int ICONWIN2L        = 55;
    public const int GGTEAM           = 56;
    public const int HPBASER          = 57;
    public const int HPBASEC          = 58;
    public const int HPBASEL          = 59;
    public const int ROBOTHPBARBASE   = 60;
    public const int ROBOTHPBAR       = 61;
    public const int GGMAXHP          = 62;
    public const int GGHP             = 63;
    public const int GGLVBASE         = 64;
    public const int GGLVMAX          = 65;
    public const int GGLV             = 66;
    public const int GGLVFONT         = 67;
	/// <summary>
	/// RANKn equals 76 minus n, so RANK8 is 68 and RANK1 is 75.
	/// </summary>
	public const int RANK8            = 68;
	public const int RANK7            = 69;
	public const int RANK6            = 70;
	public const int RANK5            = 71;
	public const int RANK4            = 72;
	public const int RANK3            = 73;
	public const int RANK2            = 74;
	public const int RANK1            = 75;
    /// <summary>
    /// The ICONWIN1 trio at 76 to 78 follows the R, C, L order used by the other three-piece groups
    /// here.
    /// </summary>
    public const int ICONWIN1R        = 76;
    public const int ICONWIN1C        = 77;
    public const int ICONWIN1L        = 78;
	public const int BROKENGG         = 79;
	public const int REPAIRGG         = 80;
    public const int EMPTYGG          = 81;
	public const int SHUTTERGGB       = 82;
	public const int SHUTTERGGT       = 83;
    public const int NAMECELLR        = 84;
    public const int NAMECELLC        = 85;
    public const int NAMECELLL        = 86;
    public const int GGNAME           = 87;
	public const int TAPAREAGG        = 88;
    /// <summary>
    /// The resource names keep AeTeamUnitArms' order, RAREMETAL first, and sit exactly 23 above
    /// their values there: 89 here against 66.
    /// </summary>
    public const int RAREMETAL        = 89;
    public const int PHOTON           = 90;
    public const int GRAVITON         = 91;
    public const int NANOMACHINE      = 92;
    public const int COSTNUM          = 93;
	/// <summary>
	/// CHANGEBTN and TAPAREASTATUS end the class at 94 and 95, against 71 and 72 in AeTeamUnitArms
	/// and 111 and 112 in AeTeamUnitGirls.
	/// </summary>
	public const int CHANGEBTN        = 94;
	public const int TAPAREASTATUS    = 95;
}
