/// <summary>
/// Defines 26 integer constants valued 0 through 25 with no gaps or repeats. The first fourteen
/// names and values match the opening block of AeFriendSearchResult, AeFriendTop and AeOptionBase.
/// </summary>
public class AeFriendSearch {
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
    /// This trio counts R, C, L upward (14, 15, 16), which is the reverse of the L, C, R order that
    /// AeFriendTop uses.
    /// </summary>
    public const int SEARCHBTNR = 14;
    public const int SEARCHBTNC = 15;
    public const int SEARCHBTNL = 16;
    public const int SEARCHBTNFONT = 17;
    public const int IDBOX3 = 18;
    public const int IDBOX2 = 19;
    public const int IDBOX1 = 20;
    public const int IDFONT = 21;
    public const int IDBTN = 22;
    public const int SEARCHBTN = 23;
    public const int IDSEARCH = 24;
    public const int IDTEXT = 25;
}
