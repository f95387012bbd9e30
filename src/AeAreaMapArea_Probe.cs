/// <summary>
/// Fifteen int constants numbered 0 to 14 with no gaps or repeats. Several names also occur in
/// AeAreaMapArea with different numbers, for example STAGEID is 6 here and 11 there, so the two
/// sets cannot be swapped.
/// </summary>
public class AeAreaMapArea_Probe {
    public const int AREAMAPMINIWINDOW = 0;
    public const int AREAMAPCLEAR1 = 1;
    public const int AREAMAPCLEAR2 = 2;
    public const int AREALV = 3;
    public const int STAGENAMESUB = 4;
    public const int STAGENAME = 5;
    public const int STAGEID = 6;
    public const int TIME = 7;
    public const int BLACK = 8;
    public const int PROBERETURNBUTTON = 9;
    public const int PROBESITUATION = 10;
    public const int PROBETEAM = 11;
    public const int AREAMAPTARGET1 = 12;
    public const int PROBETEAMFACE = 13;
    public const int GIRLSHEX = 14;
}
