public class AeTreasureBoxGet
{

    /// <summary>
    /// The WIN names are not ordered by suffix: WIN4 is 0, WIN2_2 is 1, WIN3_1 is 2 and WIN1_1 is
    /// 8. Look up each value by name rather than deriving it.
    /// </summary>
    public const int WIN4 = 0;
    public const int WIN2_2 = 1;
    public const int WIN3_1 = 2;
    public const int WIN2_3 = 3;
    public const int WIN2_1 = 4;
    public const int WIN1_4 = 5;
    public const int WIN1_3 = 6;
    public const int WIN1_2 = 7;
    public const int WIN1_1 = 8;

    public const int LINE2 = 9;
    public const int LINE1 = 10;

    public const int BTN_O2_2 = 11;
    public const int BTN_O2_1 = 12;
    public const int BTN_O1_4 = 13;
    public const int BTN_O1_3 = 14;
    public const int BTN_O1_2 = 15;
    public const int BTN_O1_1 = 16;

    public const int TEXTOK = 17;
    public const int MAINTEXT = 18;
    public const int BUTTONOK = 19;

    /// <summary>
    /// Reward slots repeat a four-name block. For slot k from 1 to 4, ICONFRAMEk is 16 plus 4k,
    /// ITEMICONk is 17 plus 4k, NUMBASEk is 18 plus 4k and REWARDNUMk is 19 plus 4k; for example,
    /// slot 3 spans 28 to 31.
    /// </summary>
    public const int ICONFRAME1 = 20;
    public const int ITEMICON1 = 21;
    public const int NUMBASE1 = 22;
    public const int REWARDNUM1 = 23;
    public const int ICONFRAME2 = 24;
    public const int ITEMICON2 = 25;
    public const int NUMBASE2 = 26;
    public const int REWARDNUM2 = 27;
    public const int ICONFRAME3 = 28;
    public const int ITEMICON3 = 29;
    public const int NUMBASE3 = 30;
    public const int REWARDNUM3 = 31;
    public const int ICONFRAME4 = 32;
    public const int ITEMICON4 = 33;
    public const int NUMBASE4 = 34;
    public const int REWARDNUM4 = 35;
}
