/// <summary>
/// Eighteen int constants numbered 0 to 17 with no gaps or repeats. Related names are spread out
/// rather than grouped: AREAMAPCLEAR1 to 4 sit at 7, 12, 1 and 13, and AREAMAPNEW1 and 2 at 2 and
/// 14, so look up each value instead of assuming an order.
/// </summary>
public class AeAreaMapArea {
    public const int AREAMAPMINIWINDOW = 0;
    public const int AREAMAPCLEAR3 = 1;
    public const int AREAMAPNEW1 = 2;
    public const int AREAMAPTARGET1_1 = 3;
    public const int AREAMAPTARGET2_1 = 4;
    public const int AREAMAPTARGET1_2 = 5;
    public const int AREAMAPTARGET2_2 = 6;
    public const int AREAMAPCLEAR1 = 7;
    public const int AREALV = 8;
    public const int STAGENAMESUB = 9;
    public const int STAGENAME = 10;
    public const int STAGEID = 11;
    public const int AREAMAPCLEAR2 = 12;
    public const int AREAMAPCLEAR4 = 13;
    public const int AREAMAPNEW2 = 14;
    public const int AREAMAPDROPLOGBUTTON = 15;
    public const int SRANK = 16;
    public const int BLACK = 17;
}
