/// <summary>
/// Two sets of int constants whose values overlap: IN, LOOP and OUT are 0 to 2, and the twelve
/// NOTICE and related names are 0 to 11. Because both sets start at 0, IN equals NOTICECALLWIN1R,
/// so which set a value belongs to depends on where it is used.
/// </summary>
public class AeAreaMapNotice {
    public const int IN = 0;
    public const int LOOP = 1;
    public const int OUT = 2;
    public const int NOTICECALLWIN1R = 0;
    public const int NOTICECALLWIN1L = 1;
    public const int NOTICECALLWIN2 = 2;
    public const int NOTICECALLFONT = 3;
    public const int NOTICECALLEFFECT = 4;
    public const int NOTICEWIN3 = 5;
    public const int NOTICEWIN2 = 6;
    public const int NOTICEWIN1 = 7;
    public const int NOTICEVICECAPWIN = 8;
    public const int NULL_NOTICEWIN1 = 9;
    public const int VICECAPTAINIMAGE = 10;
    public const int NOTICETEXT = 11;
}
