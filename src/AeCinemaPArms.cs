/// <summary>
/// Names 30 consecutive indices, 0 to 29. TOTALBASE, the eight TOTALDAMAGE digit places (10000000
/// at 1 down to 1 at 8) and ARMSWINS5 to ARMSWINS1 at 9 to 13 match AeCinemaEArms. From 14 on, the
/// type windows start with ARMSTYPEWIN3R and the name and plus entries move, so the same name can
/// carry another value: ARMSWINPLUS1 is 24 here but 15 in AeCinemaEArms.
/// </summary>
public class AeCinemaPArms
{
    public const int TOTALBASE = 0;
    public const int TOTALDAMAGE10000000 = 1;
    public const int TOTALDAMAGE1000000 = 2;
    public const int TOTALDAMAGE100000 = 3;
    public const int TOTALDAMAGE10000 = 4;
    public const int TOTALDAMAGE1000 = 5;
    public const int TOTALDAMAGE100 = 6;
    public const int TOTALDAMAGE10 = 7;
    public const int TOTALDAMAGE1 = 8;
    public const int ARMSWINS5 = 9;
    public const int ARMSWINS4 = 10;
    public const int ARMSWINS3 = 11;
    public const int ARMSWINS2 = 12;
    public const int ARMSWINS1 = 13;
    public const int ARMSTYPEWIN3R = 14;
    public const int ARMSTYPEWIN3C = 15;
    public const int ARMSTYPEWIN3L = 16;
    public const int ARMSTYPEWIN2R = 17;
    public const int ARMSTYPEWIN2C = 18;
    public const int ARMSTYPEWIN2L = 19;
    public const int ARMSTYPEWIN1R = 20;
    public const int ARMSTYPEWIN1L = 21;
    public const int ARMSNAMEWINC = 22;
    public const int ARMSNAMEWINR = 23;
    public const int ARMSWINPLUS1 = 24;
    public const int ARMSWINPLUS2 = 25;
    public const int ARMSSKILL3 = 26;
    public const int ARMSSKILL2 = 27;
    public const int ARMSSKILL1 = 28;
    public const int ARMSNAME = 29;
}
