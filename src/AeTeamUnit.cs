/// <summary>
/// Declares forty-seven integer constants numbered 0 to 46 in declaration order, with no gaps or
/// repeats. Names shared with AeTeamTop keep the same relative order here but start lower.
/// NANOMACHINE is 16 here against 40 there, an offset of 24 that holds for all four resource names.
/// </summary>
public class AeTeamUnit {

    /// <summary>
    /// The three DECIDEBTN pieces are ordered R, C, L at values 0, 1 and 2.
    /// </summary>
    public const int DECIDEBTNR = 0;
    public const int DECIDEBTNC = 1;
    public const int DECIDEBTNL = 2;
    public const int DECIDEFONT2 = 3;
    public const int DECIDEFONT1 = 4;
    public const int DECIDEBTNTAPAREA = 5;
    /// <summary>
    /// COSTLINEn equals 10 minus n, so COSTLINE4 is 6 and COSTLINE1 is 9. COSTRESOURCEn equals 16
    /// minus n, so COSTRESOURCE4 is 12.
    /// </summary>
    public const int COSTLINE4 = 6;
    public const int COSTLINE3 = 7;
    public const int COSTLINE2 = 8;
    public const int COSTLINE1 = 9;
    public const int COSTFONT = 10;
    public const int BYUNITFONT = 11;
    public const int COSTRESOURCE4 = 12;
    public const int COSTRESOURCE3 = 13;
    public const int COSTRESOURCE2 = 14;
    public const int COSTRESOURCE1 = 15;
    public const int NANOMACHINE = 16;
    public const int GRAVITON = 17;
    public const int PHOTON = 18;
    public const int RAREMETAL = 19;
    public const int SUBARMS = 20;
    public const int MAINARMS = 21;
    public const int SUBARMSFONT = 22;
    public const int MAINARMSFONT = 23;
    public const int UNITBASER = 24;
    public const int UNITBASEC = 25;
    public const int UNITBASEL = 26;
    public const int TYPEBASE = 27;
    public const int UNITCELLR = 28;
    public const int UNITCELLC = 29;
    public const int UNITCELLL = 30;
    public const int TYPECELLR = 31;
    public const int TYPECELLC = 32;
    public const int TYPECELLL = 33;
    public const int TYPEFONT = 34;
    public const int UNITNO = 35;
    /// <summary>
    /// HINTLINEn equals 41 minus n, giving HINTLINE5 the value 36 and HINTLINE1 the value 40.
    /// </summary>
    public const int HINTLINE5 = 36;
    public const int HINTLINE4 = 37;
    public const int HINTLINE3 = 38;
    public const int HINTLINE2 = 39;
    public const int HINTLINE1 = 40;
    public const int HINTTEXT = 41;
    public const int HINTFONT = 42;
    public const int BREAKUPBUTTON = 43;
    public const int UNITAUTOBUTTON = 44;
    public const int UNITLOADBUTTON = 45;
    public const int UNITSAVEBUTTON = 46;
}
