/// <summary>
/// Names 30 consecutive integer indices, 0 to 29. After TOTALBASE, eight digit places run from
/// TOTALDAMAGE10000000 at 1 down to TOTALDAMAGE1 at 8, so the index grows as the place falls.
/// ARMSWINS5 to ARMSWINS1 then take 9 to 13. From 14 on, the order differs from AeCinemaPArms:
/// ARMSWINPLUS2 is 14 here but 25 there. Being const, each value is copied into the code that uses
/// it at compile time, so changing one means recompiling every user.
/// </summary>
public class AeCinemaEArms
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
    public const int ARMSWINPLUS2 = 14;
    public const int ARMSWINPLUS1 = 15;
    public const int ARMSTYPEWIN1L = 16;
    public const int ARMSTYPEWIN1C = 17;
    public const int ARMSTYPEWIN1R = 18;
    public const int ARMSTYPEWIN2L = 19;
    public const int ARMSTYPEWIN2C = 20;
    public const int ARMSTYPEWIN2R = 21;
    public const int ARMSTYPEWIN3L = 22;
    public const int ARMSTYPEWIN3R = 23;
    public const int ARMSNAMEWINC = 24;
    public const int ARMSNAMEWINL = 25;
    public const int ARMSSKILL3 = 26;
    public const int ARMSSKILL2 = 27;
    public const int ARMSSKILL1 = 28;
    public const int ARMSNAME = 29;
}
