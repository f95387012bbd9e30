/// <summary>
/// Defines 56 integer constants, 0 through 55, in four toggle sections followed by a closing tab
/// and font pair. The sections are not all the same length: two carry an extra text name, so an
/// offset that holds in one section can be off by one in another.
/// </summary>
public class AeOptionStagingSetting {
    public const int BLOOMLABEL3 = 0;
    public const int BLOOMLABEL2 = 1;
    public const int BLOOMLABEL1 = 2;
    public const int BLOOMFRAMEC = 3;
    public const int BLOOMFRAMEL = 4;
    public const int BLOOMFRAMER = 5;
    public const int BLOOMONFONT = 6;
    public const int BLOOMOFFFONT = 7;
    public const int BLOOMOFF = 8;
    public const int BLOOMON = 9;
    public const int BLOOMOFFBTN = 10;
    public const int BLOOMONBTN = 11;
    /// <summary>
    /// HINTTEXT sits before BLOOMTEXT, which stretches the BLOOM section to fourteen members (0 to
    /// 13).
    /// </summary>
    public const int HINTTEXT = 12;
    public const int BLOOMTEXT = 13;
    public const int QUALITYLABEL3 = 14;
    public const int QUALITYLABEL2 = 15;
    public const int QUALITYLABEL1 = 16;
    public const int QUALITYFRAMEC = 17;
    public const int QUALITYFRAMEL = 18;
    public const int QUALITYFRAMER = 19;
    /// <summary>
    /// NOTCHANGETEXT comes between FRAMER and ONFONT, so every later QUALITY member is one higher
    /// than its offset in the other sections. QUALITYLON is 14 plus 10, or 24, while POWERUPON is
    /// 28 plus 9, or 37.
    /// </summary>
    public const int NOTCHANGETEXT = 20;
    public const int QUALITYONFONT = 21;
    public const int QUALITYOFFFONT = 22;
    public const int QUALITYOFF = 23;
    public const int QUALITYLON = 24;
    public const int QUALITYOFFBTN = 25;
    public const int QUALITYONBTN = 26;
    public const int QUALITYTEXT = 27;
    public const int POWERUPLABEL3 = 28;
    public const int POWERUPLABEL2 = 29;
    public const int POWERUPLABEL1 = 30;
    public const int POWERUPFRAMEC = 31;
    public const int POWERUPFRAMEL = 32;
    public const int POWERUPFRAMER = 33;
    public const int POWERUPONFONT = 34;
    public const int POWERUPOFFFONT = 35;
    public const int POWERUPOFF = 36;
    public const int POWERUPON = 37;
    public const int POWERUPOFFBTN = 38;
    public const int POWERUPONBTN = 39;
    public const int POWERUPTEXT = 40;
    /// <summary>
    /// GACHA spans 41 to 53 here, while AeOptionPushSetting has GACHA names at 52 to 64.
    /// </summary>
    public const int GACHALABEL3 = 41;
    public const int GACHALABEL2 = 42;
    public const int GACHALABEL1 = 43;
    public const int GACHAFRAMEC = 44;
    public const int GACHAFRAMEL = 45;
    public const int GACHAFRAMER = 46;
    public const int GACHAONFONT = 47;
    public const int GACHAOFFFONT = 48;
    public const int GACHAOFF = 49;
    public const int GACHAON = 50;
    public const int GACHAOFFBTN = 51;
    public const int GACHAONBTN = 52;
    public const int GACHATEXT = 53;
    public const int STAGINGTAB = 54;
    public const int STAGINGFONT = 55;
}
