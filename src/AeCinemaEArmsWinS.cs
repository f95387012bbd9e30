/// <summary>
/// Names 15 consecutive indices, 0 to 14, from ARMSTYPEWIN1L to GIRLSHEX. Each window, name and
/// skill entry is 16 lower than the same name in AeCinemaEArms; for example, ARMSSKILL1 is 12 here
/// and 28 there.
/// </summary>
public class AeCinemaEArmsWinS
{
    public const int ARMSTYPEWIN1L = 0;
    public const int ARMSTYPEWIN1C = 1;
    public const int ARMSTYPEWIN1R = 2;
    public const int ARMSTYPEWIN2L = 3;
    public const int ARMSTYPEWIN2C = 4;
    public const int ARMSTYPEWIN2R = 5;
    public const int ARMSTYPEWIN3L = 6;
    public const int ARMSTYPEWIN3R = 7;
    public const int ARMSNAMEWINC = 8;
    public const int ARMSNAMEWINL = 9;
    public const int ARMSSKILL3 = 10;
    public const int ARMSSKILL2 = 11;
    public const int ARMSSKILL1 = 12;
    public const int ARMSSMALLNAME = 13;
    public const int GIRLSHEX = 14;
}
