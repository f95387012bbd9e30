/// <summary>
/// Names 17 consecutive indices, 0 to 16. BIGPPOS at 2 is followed by PPOS0 to PPOS5 at 3 to 8, and
/// BIGEPOS at 9 by EPOS0 to EPOS5 at 10 to 15. So PPOSn is 3 + n and EPOSn is 10 + n; for example,
/// EPOS4 is 14.
/// </summary>
public class AeCinemaHp
{
    public const int CINEMAPARTS04_A = 0;
    public const int CINEMAPARTS04_B = 1;
    public const int BIGPPOS = 2;
    public const int PPOS0 = 3;
    public const int PPOS1 = 4;
    public const int PPOS2 = 5;
    public const int PPOS3 = 6;
    public const int PPOS4 = 7;
    public const int PPOS5 = 8;
    public const int BIGEPOS = 9;
    public const int EPOS0 = 10;
    public const int EPOS1 = 11;
    public const int EPOS2 = 12;
    public const int EPOS3 = 13;
    public const int EPOS4 = 14;
    public const int EPOS5 = 15;
    public const int SKIPAREA = 16;
}
