/// <summary>
/// Defines 57 integer constants valued 0 through 56 with no gaps. The shared fourteen-member block
/// sits at 0 to 13, followed by shadow, line, base, font and button runs. Because these are const,
/// code that reads them compiles the number in, so any renumbering needs every user rebuilt.
/// </summary>
public class AeFriendTop {
    public const int BASEWINB = 0;
    public const int BASEWINBL = 1;
    public const int BASEWINL = 2;
    public const int BASEWINTL = 3;
    public const int BASEWINC = 4;
    public const int BASEWINBR = 5;
    public const int BASEWINR = 6;
    public const int BASEWINTR = 7;
    public const int BASEWINT = 8;
    public const int BASECOLOR = 9;
    public const int BASEPATTERN1_4 = 10;
    public const int BASEPATTERN1_3 = 11;
    public const int BASEPATTERN1_2 = 12;
    public const int BASEPATTERN1_1 = 13;
    /// <summary>
    /// Shadow groups run in the order 4, 2, 3, 1, each as L, C, R, so SHADOWBASE1C is 24 rather
    /// than 15.
    /// </summary>
    public const int SHADOWBASE4L = 14;
    public const int SHADOWBASE4C = 15;
    public const int SHADOWBASE4R = 16;
    public const int SHADOWBASE2L = 17;
    public const int SHADOWBASE2C = 18;
    public const int SHADOWBASE2R = 19;
    public const int SHADOWBASE3L = 20;
    public const int SHADOWBASE3C = 21;
    public const int SHADOWBASE3R = 22;
    public const int SHADOWBASE1L = 23;
    public const int SHADOWBASE1C = 24;
    public const int SHADOWBASE1R = 25;
    /// <summary>
    /// Unlike in AeOtherTop, the LINE names here ascend with their values: LINE1 is 26 and LINE6 is
    /// 31.
    /// </summary>
    public const int LINE1 = 26;
    public const int LINE2 = 27;
    public const int LINE3 = 28;
    public const int LINE4 = 29;
    public const int LINE5 = 30;
    public const int LINE6 = 31;
    public const int RESERVEBASEL = 32;
    public const int RESERVEBASEC = 33;
    public const int RESERVEBASER = 34;
    public const int ATTEESTATIONBASEL = 35;
    public const int ATTEESTATIONBASEC = 36;
    public const int ATTEESTATIONBASER = 37;
    public const int SEARCHBASEL = 38;
    public const int SEARCHBASEC = 39;
    public const int SEARCHBASER = 40;
    public const int FRIENDLISTBASEL = 41;
    public const int FRIENDLISTBASEC = 42;
    public const int FRIENDLISTBASER = 43;
    /// <summary>
    /// Both font runs follow the order 4, 2, 3, 1, so the suffix does not predict the value:
    /// DECOFONT4 is 44 and DECOFONT1 is 47.
    /// </summary>
    public const int DECOFONT4 = 44;
    public const int DECOFONT2 = 45;
    public const int DECOFONT3 = 46;
    public const int DECOFONT1 = 47;
    public const int BTNFONT4 = 48;
    public const int BTNFONT2 = 49;
    public const int BTNFONT3 = 50;
    public const int BTNFONT1 = 51;
    public const int EXCLAMATIONMARK = 52;
    public const int RESERVEBTN = 53;
    public const int APPROVALBTN = 54;
    public const int SEARCHBTN = 55;
    public const int FRIENDLISTBTN = 56;
}
