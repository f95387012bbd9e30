/// <summary>
/// Names six indices, 0 to 5. MISS is first, then the digit places from DAMAGE1000 at 1 down to
/// DAMAGE1 at 4, then DAMAGENULL.
/// </summary>
public class AeCinemaDamage
{
    public const int MISS = 0;
    public const int DAMAGE1000 = 1;
    public const int DAMAGE100 = 2;
    public const int DAMAGE10 = 3;
    public const int DAMAGE1 = 4;
    public const int DAMAGENULL = 5;
}
