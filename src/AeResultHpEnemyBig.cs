/// <summary>
/// Names 16 consecutive indices, 0 to 15. MINIEHP1MAX1 to MINIEHP1MAX1000 take 3 to 6 and
/// MINIEHP1NOW1 to MINIEHP1NOW1000 take 8 to 11, rising with the digit place, with MINIEHPSLASH2 at
/// 7 between them. BREAKICON is 14 here but 13 in AeResultHpEnemy.
/// </summary>
public class AeResultHpEnemyBig
{
    public const int MINIBASEHPBASE2 = 0;
    public const int MINIHPBARD2 = 1;
    public const int MINIHPBAR2 = 2;
    public const int MINIEHP1MAX1 = 3;
    public const int MINIEHP1MAX10 = 4;
    public const int MINIEHP1MAX100 = 5;
    public const int MINIEHP1MAX1000 = 6;
    public const int MINIEHPSLASH2 = 7;
    public const int MINIEHP1NOW1 = 8;
    public const int MINIEHP1NOW10 = 9;
    public const int MINIEHP1NOW100 = 10;
    public const int MINIEHP1NOW1000 = 11;
    public const int BASEB2 = 12;
    public const int BASEU2 = 13;
    public const int BREAKICON = 14;
    public const int FACEPOS2 = 15;
}
