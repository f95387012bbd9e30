/// <summary>
/// Defines 73 integer constants, 0 through 72, with no gaps. TITLEBASE and TITLE come first, so the
/// fourteen-member window block that starts at 0 in other classes starts at 2 here, making BASEWINB
/// 2 rather than 0. Five-member button sections and two hint sections follow, and the five buttons
/// close the range.
/// </summary>
public class AeOtherTop {
    public const int TITLEBASE = 0;
    public const int TITLE = 1;
    public const int BASEWINB = 2;
    public const int BASEWINBL = 3;
    public const int BASEWINL = 4;
    public const int BASEWINTL = 5;
    public const int BASEWINC = 6;
    public const int BASEWINBR = 7;
    public const int BASEWINR = 8;
    public const int BASEWINTR = 9;
    public const int BASEWINT = 10;
    public const int BASECOLOR = 11;
    public const int BASEPATTERN1_4 = 12;
    public const int BASEPATTERN1_3 = 13;
    public const int BASEPATTERN1_2 = 14;
    public const int BASEPATTERN1_1 = 15;
    /// <summary>
    /// Only shadow groups 5, 2 and 1 exist, in that order.
    /// </summary>
    public const int SHADOWBASE5L = 16;
    public const int SHADOWBASE5C = 17;
    public const int SHADOWBASE5R = 18;
    public const int SHADOWBASE2L = 19;
    public const int SHADOWBASE2C = 20;
    public const int SHADOWBASE2R = 21;
    public const int SHADOWBASE1L = 22;
    public const int SHADOWBASE1C = 23;
    public const int SHADOWBASE1R = 24;
    /// <summary>
    /// Here the LINE names descend as values rise: LINE4 is 25 and LINE1 is 28.
    /// </summary>
    public const int LINE4 = 25;
    public const int LINE3 = 26;
    public const int LINE2 = 27;
    public const int LINE1 = 28;
    /// <summary>
    /// Each button section is BASEL, BASEC, BASER, DECOFONT, BTNFONT, with suffixes counting down
    /// from 5 at DATEBACKUP (29) to 1 at HELP (49). A section's BTNFONT is its start plus 4, so
    /// HELP's start of 49 gives BTNFONT1 at 53.
    /// </summary>
    public const int DATEBACKUPBASEL = 29;
    public const int DATEBACKUPBASEC = 30;
    public const int DATEBACKUPBASER = 31;
    public const int DECOFONT5 = 32;
    public const int BTNFONT5 = 33;
    public const int COPYRIGHTBASEL = 34;
    public const int COPYRIGHTBASEC = 35;
    public const int COPYRIGHTBASER = 36;
    public const int DECOFONT4 = 37;
    public const int BTNFONT4 = 38;
    public const int PRIVACYPOLICYBASEL = 39;
    public const int PRIVACYPOLICYBASEC = 40;
    public const int PRIVACYPOLICYBASER = 41;
    public const int DECOFONT3 = 42;
    public const int BTNFONT3 = 43;
    public const int OFFICIALWEBSITEBASEL = 44;
    public const int OFFICIALWEBSITEBASEC = 45;
    public const int OFFICIALWEBSITEBASER = 46;
    public const int DECOFONT2 = 47;
    public const int BTNFONT2 = 48;
    public const int HELPBASEL = 49;
    public const int HELPBASEC = 50;
    public const int HELPBASER = 51;
    public const int DECOFONT1 = 52;
    public const int BTNFONT1 = 53;
    /// <summary>
    /// HINT2 (54 to 60) comes before HINT1 (61 to 67); each lists five lines numbered from 5 down,
    /// then a font and a hint name.
    /// </summary>
    public const int HINT2LINE5 = 54;
    public const int HINT2LINE4 = 55;
    public const int HINT2LINE3 = 56;
    public const int HINT2LINE2 = 57;
    public const int HINT2LINE1 = 58;
    public const int HINT2FONT = 59;
    public const int CONTACTHINT = 60;
    public const int HINT1LINE5 = 61;
    public const int HINT1LINE4 = 62;
    public const int HINT1LINE3 = 63;
    public const int HINT1LINE2 = 64;
    public const int HINT1LINE1 = 65;
    public const int HINT1FONT = 66;
    public const int HELPHINT = 67;
    public const int CONTACTBTN = 68;
    public const int COPYRIGHTBTN = 69;
    public const int PRIVACYPOLICYBTN = 70;
    public const int OFFICIALWEBSITEBTN = 71;
    public const int HELPBTN = 72;
}
