/// <summary>
/// Uses the same two sets and values as AeCinemaDetail_Enemy: IN, LOOP and OUT at 0 to 2, and five
/// element names at 0 to 4.
/// </summary>
public class AeCinemaDetail_Girls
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
