/// <summary>
/// Three int constants numbered 0 to 2: AREAMAPDROPFRAME, ITEMNAME05, DROPICON, in that order.
/// </summary>
public class AeAreaMapDropList_Cell {
    public const int AREAMAPDROPFRAME = 0;
    public const int ITEMNAME05 = 1;
    public const int DROPICON = 2;
}
