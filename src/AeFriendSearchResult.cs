/// <summary>
/// Defines 16 integer constants valued 0 through 15: the same fourteen-member block at 0 to 13 as
/// AeFriendSearch, followed by two names of its own at 14 and 15.
/// </summary>
public class AeFriendSearchResult {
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
    public const int REQUESTBTN = 14;
    public const int SEARCHRESULT = 15;
}
