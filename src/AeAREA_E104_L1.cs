/// <summary>
/// Five int constants numbered 0 to 4: AREAMAP, then AREA4 down to AREA1.
/// </summary>
public class AeAREA_E104_L1 {
    public const int AREAMAP = 0;
    public const int AREA4 = 1;
    public const int AREA3 = 2;
    public const int AREA2 = 3;
    public const int AREA1 = 4;
}
