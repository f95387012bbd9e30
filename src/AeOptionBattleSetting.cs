/// <summary>
/// Defines 68 integer constants, 0 through 67, with no gaps. They form a speed section, then three
/// toggle sections of thirteen members each, then the tab and font names. Within each
/// thirteen-member section the order is LABEL3, LABEL2, LABEL1, FRAMEC, FRAMEL, FRAMER, ONFONT,
/// OFFFONT, OFF, ON, OFFBTN, ONBTN, TEXT, so a member's value is its section start plus a fixed
/// offset.
/// </summary>
public class AeOptionBattleSetting {
    /// <summary>
    /// The six speed labels take 0 to 5, with their suffixes counting down from 6 to 1.
    /// </summary>
    public const int SPPEDLABEL6 = 0;
    public const int SPPEDLABEL5 = 1;
    public const int SPPEDLABEL4 = 2;
    public const int SPPEDLABEL3 = 3;
    public const int SPPEDLABEL2 = 4;
    public const int SPEEDLABEL1 = 5;
    public const int SPEEDFONTHIGH = 6;
    public const int SPEEDFONTLOW = 7;
    /// <summary>
    /// High and low speed each form a nine-member block with no labels or text, running FRAMEC
    /// through ONBTN. So SPEEDHIGHON is 8 plus 6, or 14, and SPEEDLOWON is 17 plus 6, or 23.
    /// </summary>
    public const int SPEEDHIGHFRAMEC = 8;
    public const int SPEEDHIGHFRAMEL = 9;
    public const int SPEEDHIGHFRAMER = 10;
    public const int SPEEDHIGHONFONT = 11;
    public const int SPEEDHIGHOFFFONT = 12;
    public const int SPEEDHIGHOFF = 13;
    public const int SPEEDHIGHON = 14;
    public const int SPEEDHIGHOFFBTN = 15;
    public const int SPEEDHIGHONBTN = 16;
    public const int SPEEDLOWFRAMEC = 17;
    public const int SPEEDLOWFRAMEL = 18;
    public const int SPEEDLOWFRAMER = 19;
    public const int SPEEDLOWONFONT = 20;
    public const int SPEEDLOWOFFFONT = 21;
    public const int SPEEDLOWOFF = 22;
    public const int SPEEDLOWON = 23;
    public const int SPEEDLOWOFFBTN = 24;
    public const int SPEEDLOWONBTN = 25;
    public const int SPEEDCINEMATEXT = 26;
    /// <summary>
    /// The toggle sections start at 27, 40 and 53; for example, BATTLECINEMAUION is 40 plus 9, or
    /// 49.
    /// </summary>
    public const int SPREPEATLABEL3 = 27;
    public const int SPREPEATLABEL2 = 28;
    public const int SPREPEATLABEL1 = 29;
    public const int SPREPEATFRAMEC = 30;
    public const int SPREPEATFRAMEL = 31;
    public const int SPREPEATFRAMER = 32;
    public const int SPREPEATONFONT = 33;
    public const int SPREPEATOFFFONT = 34;
    public const int SPREPEATOFF = 35;
    public const int SPREPEATON = 36;
    public const int SPREPEATOFFBTN = 37;
    public const int SPREPEATONBTN = 38;
    public const int SPREPEATTEXT = 39;
    public const int BATTLECINEMAUILABEL3 = 40;
    public const int BATTLECINEMAUILABEL2 = 41;
    public const int BATTLECINEMAUILABEL1 = 42;
    public const int BATTLECINEMAUIFRAMEC = 43;
    public const int BATTLECINEMAUIFRAMEL = 44;
    public const int BATTLECINEMAUIFRAMER = 45;
    public const int BATTLECINEMAUIONFONT = 46;
    public const int BATTLECINEMAUIOFFFONT = 47;
    public const int BATTLECINEMAUIOFF = 48;
    public const int BATTLECINEMAUION = 49;
    public const int BATTLECINEMAUIOFFBTN = 50;
    public const int BATTLECINEMAUIONBTN = 51;
    public const int BATTLECINEMAUITEXT = 52;
    public const int BATTLECINEMALABEL3 = 53;
    public const int BATTLECINEMALABEL2 = 54;
    public const int BATTLECINEMALABEL1 = 55;
    public const int BATTLECINEMAFRAMEC = 56;
    public const int BATTLECINEMAFRAMEL = 57;
    public const int BATTLECINEMAFRAMER = 58;
    public const int BATTLECINEMAONFONT = 59;
    public const int BATTLECINEMAOFFFONT = 60;
    public const int BATTLECINEMAOFF = 61;
    public const int BATTLECINEMAON = 62;
    public const int BATTLECINEMAOFFBTN = 63;
    public const int BATTLECINEMAONBTN = 64;
    public const int BATTLECINEMATEXT = 65;
    /// <summary>
    /// These share names with AeOptionBase (BATTLETAB 17, BATTLEFONT 21) but not values.
    /// </summary>
    public const int BATTLETAB = 66;
    public const int BATTLEFONT = 67;
}
