/// <summary>
/// Names 15 consecutive indices, 0 to 14. MAXHP digit places run 1, 10, 100, 1000 at 4 to 7, and
/// NOWHP the same at 8 to 11. Here the index rises with the digit place, while AeCinemaDamage puts
/// DAMAGE1000 first.
/// </summary>
public class AeResultHpEnemy
{
    public const int MINIBASEHPBASE = 0;
    public const int MINIHPBARD = 1;
    public const int MINIHPBAR = 2;
    public const int SLASH = 3;
    public const int MAXHP1 = 4;
    public const int MAXHP10 = 5;
    public const int MAXHP100 = 6;
    public const int MAXHP1000 = 7;
    public const int NOWHP1 = 8;
    public const int NOWHP10 = 9;
    public const int NOWHP100 = 10;
    public const int NOWHP1000 = 11;
    public const int MINIFASE = 12;
    public const int BREAKICON = 13;
    public const int FACEPOS = 14;
}
