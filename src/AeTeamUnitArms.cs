/// <summary>
/// Declares seventy-three integer constants numbered 0 to 72 in declaration order, with no gaps or
/// repeats. Most numbered runs count their suffix down while the value rises. A value can therefore
/// be checked with a short formula, listed beside each run below. The last two names, CHANGEBTN and
/// TAPAREASTATUS, also close AeTeamUnitGG and AeTeamUnitGirls, but with different values.
/// </summary>
public class AeTeamUnitArms {

    /// <summary>
    /// FRAMEn equals 5 minus n and CUSTOMFRAMEn equals 10 minus n, so FRAME5 is 0 and CUSTOMFRAME1
    /// is 9.
    /// </summary>
    public const int FRAME5 = 0;
    public const int FRAME4 = 1;
    public const int FRAME3 = 2;
    public const int FRAME2 = 3;
    public const int FRAME1 = 4;
    public const int CUSTOMFRAME5 = 5;
    public const int CUSTOMFRAME4 = 6;
    public const int CUSTOMFRAME3 = 7;
    public const int CUSTOMFRAME2 = 8;
    public const int CUSTOMFRAME1 = 9;
    /// <summary>
    /// WINLINEn equals 20 minus n, so WINLINE10 is 10 and WINLINE1 is 19.
    /// </summary>
    public const int WINLINE10 = 10;
    public const int WINLINE9 = 11;
    public const int WINLINE8 = 12;
    public const int WINLINE7 = 13;
    public const int WINLINE6 = 14;
    public const int WINLINE5 = 15;
    public const int WINLINE4 = 16;
    public const int WINLINE3 = 17;
    public const int WINLINE2 = 18;
    public const int WINLINE1 = 19;
    public const int RANGEMAX = 20;
    public const int RANGEFONT = 21;
    public const int SKILL3 = 22;
    public const int SKILL2 = 23;
    public const int SKILL1 = 24;
    public const int ICONWINR = 25;
    public const int ICONWINC = 26;
    public const int ICONWINL = 27;
    public const int COMPANYLOGO = 28;
    public const int ARMSTEAM = 29;
    /// <summary>
    /// DPSCELLn equals 35 minus n, so DPSCELL5 is 30 and DPSCELL1 is 34.
    /// </summary>
    public const int DPSCELL5 = 30;
    public const int DPSCELL4 = 31;
    public const int DPSCELL3 = 32;
    public const int DPSCELL2 = 33;
    public const int DPSCELL1 = 34;
    public const int DPS = 35;
    public const int SHIELDFONT = 36;
    public const int ELECTRONFONT = 37;
    public const int DPSFONT = 38;
    public const int RANGEICON = 39;
    public const int ATTRIBUTEICON = 40;
    /// <summary>
    /// RANKn equals 49 minus n, so RANK8 is 41 and RANK1 is 48.
    /// </summary>
    public const int RANK8 = 41;
    public const int RANK7 = 42;
    public const int RANK6 = 43;
    public const int RANK5 = 44;
    public const int RANK4 = 45;
    public const int RANK3 = 46;
    public const int RANK2 = 47;
    public const int RANK1 = 48;
    public const int EMPTYARMS = 49;
    public const int SHUTTERARMS1B = 50;
    public const int SHUTTERARMS1T = 51;
    public const int NAMECELLR = 52;
    public const int NAMECELLC = 53;
    public const int NAMECELLL = 54;
    public const int WEAPONICON = 55;
    public const int ARMSNAME = 56;
    /// <summary>
    /// LABELn equals 62 minus n and CUSTOMLABELn equals 65 minus n; for example, LABEL5 is 57 and
    /// CUSTOMLABEL1 is 64.
    /// </summary>
    public const int LABEL5 = 57;
    public const int LABEL4 = 58;
    public const int LABEL3 = 59;
    public const int LABEL2 = 60;
    public const int LABEL1 = 61;
    public const int CUSTOMLABEL3 = 62;
    public const int CUSTOMLABEL2 = 63;
    public const int CUSTOMLABEL1 = 64;
    public const int TAPAREAARMS = 65;
    /// <summary>
    /// Here RAREMETAL comes first and NANOMACHINE last, the reverse of their order in AeTeamTop and
    /// AeTeamUnit.
    /// </summary>
    public const int RAREMETAL = 66;
    public const int PHOTON = 67;
    public const int GRAVITON = 68;
    public const int NANOMACHINE = 69;
    public const int COSTNUM = 70;
    public const int CHANGEBTN = 71;
    public const int TAPAREASTATUS = 72;

}
