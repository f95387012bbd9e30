/// <summary>
/// Names 39 consecutive indices, 0 to 38, in groups. BACK2 and BACK1 come first. SPECIALPARTS5 to
/// SPECIALPARTS1 follow at 2 to 6, then the special bar bases, bars, numbers and title up to 17.
/// The item box marks, boxes and box numbers take 18 to 26, and the time and phase entries take 27
/// to 31. ENEMYWINPOS6 to ENEMYWINPOS1 take 32 to 37, and BOSSWINPOS is last. Apart from
/// PHASEBACKLIMIT1 and PHASEBACKLIMIT2, the value falls as the number rises; for example,
/// ENEMYWINPOSn is 38 - n, so ENEMYWINPOS1 is 37.
/// </summary>
public class AeMain
{
    public const int BACK2 = 0;
    public const int BACK1 = 1;
    public const int SPECIALPARTS5 = 2;
    public const int SPECIALPARTS4 = 3;
    public const int SPECIALPARTS3 = 4;
    public const int SPECIALPARTS2 = 5;
    public const int SPECIALPARTS1 = 6;
    public const int SPECIALBARBASE2R = 7;
    public const int SPECIALBARBASE2C = 8;
    public const int SPECIALBARBASE2L = 9;
    public const int SPECIALBARBASE1R = 10;
    public const int SPECIALBARBASE1C = 11;
    public const int SPECIALBARBASE1L = 12;
    public const int SPECIALBAR2 = 13;
    public const int SPECIALBAR1 = 14;
    public const int SPECIALNUM2 = 15;
    public const int SPECIALNUM1 = 16;
    public const int SPECIALTITLE = 17;
    public const int ITEMBOXMARK3 = 18;
    public const int ITEMBOXMARK2 = 19;
    public const int ITEMBOXMARK1 = 20;
    public const int ITEMBOX3 = 21;
    public const int ITEMBOX2 = 22;
    public const int ITEMBOX1 = 23;
    public const int ITEMBOX3NUM = 24;
    public const int ITEMBOX2NUM = 25;
    public const int ITEMBOX1NUM = 26;
    public const int TIMEPAETS = 27;
    public const int PHASEBACKLIMIT1 = 28;
    public const int PHASEBACKLIMIT2 = 29;
    public const int TIMETITLE = 30;
    public const int TIME = 31;
    public const int ENEMYWINPOS6 = 32;
    public const int ENEMYWINPOS5 = 33;
    public const int ENEMYWINPOS4 = 34;
    public const int ENEMYWINPOS3 = 35;
    public const int ENEMYWINPOS2 = 36;
    public const int ENEMYWINPOS1 = 37;
    public const int BOSSWINPOS = 38;
}
