/// <summary>
/// Holds two overlapping sets that both start at 0. IN, LOOP and OUT take 0 to 2, and five element
/// names take 0 to 4, so an equal value can come from either set.
/// </summary>
public class AeCinemaDetail_Enemy
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int OUT = 2;
    public const int CINEMADETAIWIN3 = 0;
    public const int CINEMADETAIWIN2 = 1;
    public const int CINEMADETAIWIN1 = 2;
    public const int DETAIL = 3;
    public const int CINEMADETAIEF = 4;
}
