/// <summary>
/// Holds the same two indices as AeCutInAttack_L: BLACK at 0 and GIRLSCUTIN at 1.
/// </summary>
public class AeCutInAttack_R
{
    public const int BLACK = 0;
    public const int GIRLSCUTIN = 1;
}
