/// <summary>
/// Names two indices: BLACK at 0 and GIRLSCUTIN at 1, matching AeCutInDamage_L.
/// </summary>
public class AeCutInDamage_R
{
    public const int BLACK = 0;
    public const int GIRLSCUTIN = 1;
}
