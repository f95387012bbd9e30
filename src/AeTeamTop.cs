/// <summary>
/// Declares forty-four integer constants numbered 0 to 43 in declaration order, with no gaps.
/// Several names also appear in other classes of this document with different values. For example,
/// RAREMETAL is 43 here, 19 in AeTeamUnit and 66 in AeTeamUnitArms, so a constant is only
/// meaningful alongside its own class.
/// </summary>
public class AeTeamTop {

    /// <summary>
    /// Within each four- or six-name group the suffix counts down as the value counts up.
    /// TEAMFRAMEn is 6 minus n, TEAMSELECTn is 10 minus n, TEAMTABn is 14 minus n and TABTAPAREAn
    /// is 18 minus n; for example, TABTAPAREA4 is 14.
    /// </summary>
    public const int TEAMFRAME6 = 0;
    public const int TEAMFRAME5 = 1;
    public const int TEAMFRAME4 = 2;
    public const int TEAMFRAME3 = 3;
    public const int TEAMFRAME2 = 4;
    public const int TEAMFRAME1 = 5;
    public const int TEAMSELECT4 = 6;
    public const int TEAMSELECT3 = 7;
    public const int TEAMSELECT2 = 8;
    public const int TEAMSELECT1 = 9;
    public const int TEAMTAB4 = 10;
    public const int TEAMTAB3 = 11;
    public const int TEAMTAB2 = 12;
    public const int TEAMTAB1 = 13;
    public const int TABTAPAREA4 = 14;
    public const int TABTAPAREA3 = 15;
    public const int TABTAPAREA2 = 16;
    public const int TABTAPAREA1 = 17;
    public const int TEAMAUTOBTN2 = 18;
    public const int TEAMAUTOBTN1 = 19;
    public const int TEAMAUTOTEXT = 20;
    public const int TEAMAUTOTAPAREA = 21;
    public const int TEAMLOADBUTTON = 22;
    public const int TEAMSAVEBUTTON = 23;
    public const int TEAMTABLINE3 = 24;
    public const int TEAMTABLINE2 = 25;
    public const int TEAMTABLINE1 = 26;
    public const int COSTLINE5 = 27;
    public const int COSTLINE4 = 28;
    public const int COSTLINE3 = 29;
    public const int COSTLINE2 = 30;
    public const int COSTLINE1 = 31;
    public const int COSTFONT = 32;
    public const int COSTRESOURCE4 = 33;
    public const int COSTRESOURCE3 = 34;
    public const int COSTRESOURCE2 = 35;
    public const int COSTRESOURCE1 = 36;
    public const int FINDTOTAL = 37;
    public const int FINDMARK = 38;
    public const int FINDNUM = 39;
    /// <summary>
    /// These four run NANOMACHINE, GRAVITON, PHOTON, RAREMETAL upward from 40, directly after
    /// FINDNUM.
    /// </summary>
    public const int NANOMACHINE = 40;
    public const int GRAVITON = 41;
    public const int PHOTON = 42;
    public const int RAREMETAL = 43;
}
