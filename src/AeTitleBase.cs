/// <summary>
/// Declares fourteen integer constants numbered 0 to 13 in declaration order.
/// </summary>
public class AeTitleBase {
    public const int BASE = 0;
    public const int CONTACTFRAME = 1;
    public const int CONTACTBUTTON = 2;
    public const int CONTACTFONT = 3;
    public const int BACKUPBUTTON = 4;
    public const int BTNFONT = 5;
    public const int QUALITYFRAME = 6;
    public const int QUALITYFONT = 7;
    public const int CHANGEBUTTON = 8;
    public const int CHANGEFONT = 9;
    public const int DOWNLOADBUTTON = 10;
    public const int DOWNLOADFONT = 11;
    public const int TOUCHSCREEN = 12;
    /// <summary>
    /// TOUCHSCREEN_ADD directly follows TOUCHSCREEN and is the highest value, 13.
    /// </summary>
    public const int TOUCHSCREEN_ADD = 13;
}
