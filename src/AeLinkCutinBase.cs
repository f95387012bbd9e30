/// <summary>
/// Names nine indices, 0 to 8. CUTINBG6 down to CUTINBG1 take 0 to 5, so CUTINBGn is 6 - n;
/// CUTINGIRLS, LINEADDR and LINEADDL follow.
/// </summary>
public class AeLinkCutinBase
{
    public const int CUTINBG6 = 0;
    public const int CUTINBG5 = 1;
    public const int CUTINBG4 = 2;
    public const int CUTINBG3 = 3;
    public const int CUTINBG2 = 4;
    public const int CUTINBG1 = 5;
    public const int CUTINGIRLS = 6;
    public const int LINEADDR = 7;
    public const int LINEADDL = 8;
}
