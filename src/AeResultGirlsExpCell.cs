/// <summary>
/// Names 18 consecutive indices, CELLBASE at 0 through LVUP at 17. Names shared with
/// AeResultGirlsExp carry other values here; for example, GETEXP is 13 here and 31 there, and LVUP
/// is 17 here and 29 there.
/// </summary>
public class AeResultGirlsExpCell
{
    public const int CELLBASE = 0;
    public const int GRADATION = 1;
    public const int GIRLSNAMECELL1 = 2;
    public const int GIRLSNAMECELL2 = 3;
    public const int EXPGAGEBASE = 4;
    public const int EXPGAGE = 5;
    public const int NEXTFONT = 6;
    public const int LVMAX = 7;
    public const int LVFONT = 8;
    public const int ICONMVP = 9;
    public const int FONTMVP = 10;
    public const int GIRLSNAMEBASE = 11;
    public const int NEXTEXP = 12;
    public const int GETEXP = 13;
    public const int GIRLSLV = 14;
    public const int GIRLSNAME = 15;
    public const int GIRLSHEX = 16;
    public const int LVUP = 17;
}
