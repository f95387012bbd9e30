/// <summary>
/// Names two indices: BLACK at 0 and GIRLSCUTIN at 1.
/// </summary>
public class AeCutInAttack_L
{
    public const int BLACK = 0;
    public const int GIRLSCUTIN = 1;
}
