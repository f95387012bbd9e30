/// <summary>
/// Names four digit-place indices, from DAMAGE1000 at 0 down to DAMAGE1 at 3.
/// </summary>
public class AeCinemaDamageSP
{
    public const int DAMAGE1000 = 0;
    public const int DAMAGE100 = 1;
    public const int DAMAGE10 = 2;
    public const int DAMAGE1 = 3;
}
