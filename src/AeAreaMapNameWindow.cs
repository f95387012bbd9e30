/// <summary>
/// Four int constants numbered 0 to 3: AREAMAPBACK, AREANAME, DEC, RA, in that order.
/// </summary>
public class AeAreaMapNameWindow {
    public const int AREAMAPBACK = 0;
    public const int AREANAME = 1;
    public const int DEC = 2;
    public const int RA = 3;
}
