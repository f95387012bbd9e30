/// <summary>
/// Six int constants numbered 0 to 5: TESTBASE at 0, then BATTLELOG5 down to BATTLELOG1 at 5.
/// </summary>
public class AeArenaBattleLogText {
    public const int TESTBASE = 0;
    public const int BATTLELOG5 = 1;
    public const int BATTLELOG4 = 2;
    public const int BATTLELOG3 = 3;
    public const int BATTLELOG2 = 4;
    public const int BATTLELOG1 = 5;
}
