/// <summary>
/// Defines 31 integer constants, 0 through 30: the shared fourteen-member block, four tab names and
/// four font names, then title and hint names. The tab and font names reappear with other values in
/// the setting classes, so always qualify them by class.
/// </summary>
public class AeOptionBase {
    public const int BASEWINB = 0;
    public const int BASEWINBL = 1;
    public const int BASEWINL = 2;
    public const int BASEWINTL = 3;
    public const int BASEWINC = 4;
    public const int BASEWINBR = 5;
    public const int BASEWINR = 6;
    public const int BASEWINTR = 7;
    public const int BASEWINT = 8;
    public const int BASECOLOR = 9;
    public const int BASEPATTERN1_4 = 10;
    public const int BASEPATTERN1_3 = 11;
    public const int BASEPATTERN1_2 = 12;
    public const int BASEPATTERN1_1 = 13;
    /// <summary>
    /// PUSHTAB is 14 here but 104 in AeOptionPushSetting, and BATTLETAB is 17 here but 66 in
    /// AeOptionBattleSetting.
    /// </summary>
    public const int PUSHTAB = 14;
    public const int SOUNDTAB = 15;
    public const int STAGINGTAB = 16;
    public const int BATTLETAB = 17;
    public const int PUSHFONT = 18;
    public const int SOUNDFONT = 19;
    public const int STAGINGFONT = 20;
    public const int BATTLEFONT = 21;
    public const int TITLEBASE = 22;
    public const int TITLE = 23;
    public const int HINTFONT = 24;
    public const int HINTLINE5 = 25;
    public const int HINTLINE4 = 26;
    public const int HINTLINE3 = 27;
    public const int HINTLINE2 = 28;
    public const int HINTLINE1 = 29;
    public const int HINTTEXT = 30;
}
