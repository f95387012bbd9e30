/// <summary>
/// Names 35 consecutive indices, 0 to 34. Base, gradation, KAZARI and eight outline entries take 0
/// to 10, the fonts take 11 to 13, and eight INSIDELINE entries take 14 to 21. MVPICON through
/// PROBETEAM fill 22 to 34. Names shared with AeResultGirlsExpCell carry other values: EXPGAGEBASE
/// is 26 here and 4 there, so indices from one class cannot stand in for the other.
/// </summary>
public class AeResultGirlsExp
{
    public const int BASE = 0;
    public const int GRADATION = 1;
    public const int KAZARI = 2;
    public const int BASEOUTLINEB = 3;
    public const int BASEOUTLINEBR = 4;
    public const int BASEOUTLINER = 5;
    public const int BASEOUTLINEBL = 6;
    public const int BASEOUTLINEL = 7;
    public const int BASEOUTLINETL = 8;
    public const int BASEOUTLINETR = 9;
    public const int BASEOUTLINET = 10;
    public const int FONTBASE1 = 11;
    public const int FONTM01 = 12;
    public const int FONTL01 = 13;
    public const int INSIDELINE1 = 14;
    public const int INSIDELINE2 = 15;
    public const int INSIDELINE4 = 16;
    public const int INSIDELINE5 = 17;
    public const int INSIDELINE6 = 18;
    public const int INSIDELINE7 = 19;
    public const int INSIDELINE8 = 20;
    public const int INSIDELINE9 = 21;
    public const int MVPICON = 22;
    public const int GIRLSFULL = 23;
    public const int TEAMNAME = 24;
    public const int USERRANK = 25;
    public const int EXPGAGEBASE = 26;
    public const int EXPGAGE = 27;
    public const int EXPFONTNEXT = 28;
    public const int LVUP = 29;
    public const int NEXTEXP = 30;
    public const int GETEXP = 31;
    public const int USERLEVEL = 32;
    public const int USERNAME = 33;
    public const int PROBETEAM = 34;
}
