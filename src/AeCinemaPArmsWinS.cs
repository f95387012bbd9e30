/// <summary>
/// Names 15 consecutive indices, 0 to 14, from ARMSTYPEWIN3R to GIRLSHEX. Entries up to
/// ARMSNAMEWINR are 14 lower than in AeCinemaPArms, for example ARMSTYPEWIN1L at 7 against 21. The
/// skills are 16 lower, because the two ARMSWINPLUS entries sit between them there.
/// </summary>
public class AeCinemaPArmsWinS
{
    public const int ARMSTYPEWIN3R = 0;
    public const int ARMSTYPEWIN3C = 1;
    public const int ARMSTYPEWIN3L = 2;
    public const int ARMSTYPEWIN2R = 3;
    public const int ARMSTYPEWIN2C = 4;
    public const int ARMSTYPEWIN2L = 5;
    public const int ARMSTYPEWIN1R = 6;
    public const int ARMSTYPEWIN1L = 7;
    public const int ARMSNAMEWINC = 8;
    public const int ARMSNAMEWINR = 9;
    public const int ARMSSKILL3 = 10;
    public const int ARMSSKILL2 = 11;
    public const int ARMSSKILL1 = 12;
    public const int ARMSSMALLNAME = 13;
    public const int GIRLSHEX = 14;
}
