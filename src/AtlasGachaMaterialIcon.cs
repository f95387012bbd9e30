/// <summary>
/// Defines five int constants, BOARD1 to BOARD4 and ICONDUMMY, numbered 0 to 4.
/// </summary>
public class AtlasGachaMaterialIcon {
    public const int BOARD1 = 0;
    public const int BOARD2 = 1;
    public const int BOARD3 = 2;
    public const int BOARD4 = 3;
    public const int ICONDUMMY = 4;
}
