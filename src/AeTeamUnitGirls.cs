/// <summary>
/// Declares one hundred thirteen integer constants numbered 0 to 112 in declaration order, with no
/// gaps or repeats. FRAMER through WINLINELT match AeTeamUnitGG at 0 to 10. Later same-named
/// entries differ by class: TYPEFRAMER is 42 here and 43 there. Several runs follow fixed formulas,
/// given beside them below, which helps when checking an edit. Each of the ten attribute values has
/// a matching font value exactly ten higher.
/// </summary>
public class AeTeamUnitGirls {

    public const int FRAMER       = 0;
    public const int FRAMEC       = 1;
    public const int FRAMEL       = 2;
    public const int WINLINERB    = 3;
    public const int WINLINEB     = 4;
    public const int WINLINELB    = 5;
    public const int WINLINER     = 6;
    public const int WINLINEL     = 7;
    public const int WINLINERT    = 8;
    public const int WINLINET     = 9;
    public const int WINLINELT    = 10;
    /// <summary>
    /// WINLINE302 takes 11, ahead of WINLINE30. From WINLINE30 down, WINLINEn equals 42 minus n, so
    /// WINLINE30 is 12 and WINLINE1 is 41.
    /// </summary>
    public const int WINLINE302   = 11;
    public const int WINLINE30    = 12;
    public const int WINLINE29    = 13;
    public const int WINLINE28    = 14;
    public const int WINLINE27    = 15;
    public const int WINLINE26    = 16;
    public const int WINLINE25    = 17;
    public const int WINLINE24    = 18;
    public const int WINLINE23    = 19;
    public const int WINLINE22    = 20;
    public const int WINLINE21    = 21;
    public const int WINLINE20    = 22;
    public const int WINLINE19    = 23;
    public const int WINLINE18    = 24;
    public const int WINLINE17    = 25;
    public const int WINLINE16    = 26;
    public const int WINLINE15    = 27;
    public const int WINLINE14    = 28;
    public const int WINLINE13    = 29;
    public const int WINLINE12    = 30;
    public const int WINLINE11    = 31;
    public const int WINLINE10    = 32;
    public const int WINLINE9     = 33;
    public const int WINLINE8     = 34;
    public const int WINLINE7     = 35;
    public const int WINLINE6     = 36;
    public const int WINLINE5     = 37;
    public const int WINLINE4     = 38;
    public const int WINLINE3     = 39;
    public const int WINLINE2     = 40;
    public const int WINLINE1     = 41;
    public const int TYPEFRAMER   = 42;
    public const int TYPEFRAMEC   = 43;
    public const int TYPEFRAMEL   = 44;
    /// <summary>
    /// The ten attributes run from LUCKY at 45 to MELEE at 54. Each font constant below is its
    /// attribute plus 10: LUCKYFONT is 55 and MELEEFONT is 64, in the same order.
    /// </summary>
    public const int LUCKY        = 45;
    public const int DEXTERITY    = 46;
    public const int ELECT        = 47;
    public const int SEARCH       = 48;
    public const int GRAVITY      = 49;
    public const int DEFENSE      = 50;
    public const int ENERGY       = 51;
    public const int SHOOT        = 52;
    public const int PHYSICAL     = 53;
    public const int MELEE        = 54;
    public const int LUCKYFONT    = 55;
    public const int DEXTERITYFONT= 56;
    public const int ELECTFONT    = 57;
    public const int SEARCHFONT   = 58;
    public const int GRAVITYFONT  = 59;
    public const int DEFENSEFONT  = 60;
    public const int ENERGYFONT   = 61;
    public const int SHOOTFONT    = 62;
    public const int PHYSICALFONT = 63;
    public const int MELEEFONT    = 64;
    public const int ICONWIN2R    = 65;
    public const int ICONWIN2C    = 66;
    public const int ICONWIN2L    = 67;
    public const int GIRLSTEAM    = 68;
    /// <summary>
    /// TEAMSTAMINACELLn equals 74 minus n. The STAMINACHIPn values below rise as 74 plus n, so the
    /// two runs sit on either side of STAMINABASE at 74.
    /// </summary>
    public const int TEAMSTAMINACELL5 = 69;
    public const int TEAMSTAMINACELL4 = 70;
    public const int TEAMSTAMINACELL3 = 71;
    public const int TEAMSTAMINACELL2 = 72;
    public const int TEAMSTAMINACELL1 = 73;
    public const int STAMINABASE  = 74;
    public const int STAMINACHIP1 = 75;
    public const int STAMINACHIP2 = 76;
    public const int STAMINACHIP3 = 77;
    public const int STAMINACHIP4 = 78;
    public const int STAMINACHIP5 = 79;
    public const int FINDMARK     = 80;
    public const int FINDNUM      = 81;
    public const int DRAFTCROWN   = 82;
    public const int DRAFTNUM     = 83;
    public const int LVBASE       = 84;
    /// <summary>
    /// The EXPGAGEHOLE trio is ordered C, L, R at 85 to 87. The NAMECELL and ICONWIN trios use R,
    /// C, L instead.
    /// </summary>
    public const int EXPGAGEHOLEC = 85;
    public const int EXPGAGEHOLEL = 86;
    public const int EXPGAGEHOLER = 87;
    public const int EXPGAGE      = 88;
    public const int SGLVMAX      = 89;
    public const int SGLV         = 90;
    public const int SGLVFONT     = 91;
    /// <summary>
    /// RANKn equals 100 minus n, so RANK8 is 92 and RANK1 is 99.
    /// </summary>
    public const int RANK8        = 92;
    public const int RANK7        = 93;
    public const int RANK6        = 94;
    public const int RANK5        = 95;
    public const int RANK4        = 96;
    public const int RANK3        = 97;
    public const int RANK2        = 98;
    public const int RANK1        = 99;
    public const int ICONWIN1R    = 100;
    public const int ICONWIN1C    = 101;
    public const int ICONWIN1L    = 102;
    public const int EMPTYMARK    = 103;
    public const int LEADERMARK   = 104;
    public const int ENERGYOUT    = 105;
    public const int NAMECELLR    = 106;
    public const int NAMECELLC    = 107;
    public const int NAMECELLL    = 108;
	public const int GIRLSNAME    = 109;
	public const int TAPAREAGIRLS = 110;
	public const int CHANGEBTN    = 111;
	/// <summary>
	/// TAPAREASTATUS at 112 is the highest value, which puts the count at 113.
	/// </summary>
	public const int TAPAREASTATUS = 112;
}
