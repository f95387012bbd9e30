/// <summary>
/// Declares ten constants, 0 to 9. CIRCLE2, CIRCLE3 and CIRCLE1 take 0, 1 and 2, so the suffix does
/// not give the value.
/// </summary>
public class AeTreasureBoxCCC {
    public const int CIRCLE2 = 0;
    public const int CIRCLE3 = 1;
    public const int CIRCLE1 = 2;

    public const int TREASUREBOXWIN = 3;
    public const int TREASUREBOXEF2 = 4;
    public const int TREASUREBOXEF1 = 5;

    public const int TREASUREBOX = 6;

    public const int TREASUREBOXTIME = 7;
    public const int TREASUREBOXTEXT = 8;

    public const int TREASUREBOXAREA = 9;
}
