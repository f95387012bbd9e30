/// <summary>
/// Declares fifty-five named integer constants, valued 0 through 54 in declaration order with no
/// gaps or repeats. Each value is one more than the one above it, so inserting a name mid-list
/// without renumbering the rest gives two names the same value. Because they are const, each value
/// is compiled into every place that reads it, and callers in other assemblies see a renumbering
/// only after they are rebuilt.
/// </summary>
public class AeTeamSetSelect {

    public const int BLACK           = 0;
    public const int WINFRAME4       = 1;
    public const int WINFRAME3       = 2;
    public const int WINFRAME2       = 3;
    public const int WINFRAME1       = 4;
    public const int WINEDGE2        = 5;
    public const int WINEDGE1        = 6;
    /// <summary>
    /// Values follow declaration order, not the number in the name. COSTLINE11 to COSTLINE15 take 7
    /// to 11, COSTLINE6 to COSTLINE10 take 12 to 16, and COSTLINE5 down to COSTLINE1 take 17 to 21,
    /// so no single formula in n covers the run.
    /// </summary>
    public const int COSTLINE11      = 7;
    public const int COSTLINE12      = 8;
    public const int COSTLINE13      = 9;
    public const int COSTLINE14      = 10;
    public const int COSTLINE15      = 11;
    public const int COSTLINE6       = 12;
    public const int COSTLINE7       = 13;
    public const int COSTLINE8       = 14;
    public const int COSTLINE9       = 15;
    public const int COSTLINE10      = 16;
    public const int COSTLINE5       = 17;
    public const int COSTLINE4       = 18;
    public const int COSTLINE3       = 19;
    public const int COSTLINE2       = 20;
    public const int COSTLINE1       = 21;
    public const int SETDETAILWINBASE= 22;
    public const int SETDETAILWIN4   = 23;
    public const int SETDETAILWIN3   = 24;
    public const int SETDETAILWIN2   = 25;
    public const int SETDETAILWIN1   = 26;
    public const int APPLICATIONBTN  = 27;
    public const int ATTRIBUTEICON2  = 28;
    public const int RANGEICON2      = 29;
    public const int ATTRIBUTEICON1  = 30;
    public const int RANGEICON1      = 31;
    public const int ARMSNAME2       = 32;
    public const int ARMSNAME1       = 33;
    public const int GGNAME          = 34;
    public const int ARMSFONT2       = 35;
    public const int ARMSFONT1       = 36;
    public const int GGFONT          = 37;
    /// <summary>
    /// GIRLSHEXn equals 44 minus n, so GIRLSHEX6 is 38 and GIRLSHEX1 is 43. SETBUTTONn below runs
    /// the other way at 43 plus n, and each SETBUTTONFONTn is four above its SETBUTTONn.
    /// </summary>
    public const int GIRLSHEX6       = 38;
    public const int GIRLSHEX5       = 39;
    public const int GIRLSHEX4       = 40;
    public const int GIRLSHEX3       = 41;
    public const int GIRLSHEX2       = 42;
    public const int GIRLSHEX1       = 43;
    public const int SETBUTTON1      = 44;
    public const int SETBUTTON2      = 45;
    public const int SETBUTTON3      = 46;
    public const int SETBUTTON4      = 47;
    public const int SETBUTTONFONT1  = 48;
    public const int SETBUTTONFONT2  = 49;
    public const int SETBUTTONFONT3  = 50;
    public const int SETBUTTONFONT4  = 51;
    public const int TEAMAUTOFONT    = 52;
    public const int NOTHING         = 53;

    /// <summary>
    /// TEXT continues the count after NOTHING at 54, which makes it the largest value in the class.
    /// </summary>
    public const int TEXT            = 54;
}
