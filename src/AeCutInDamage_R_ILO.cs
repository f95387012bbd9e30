/// <summary>
/// Holds the same values as AeCutInDamage_L_ILO: IN, LOOP and OUT, and BG2, BG1 and GIRLSCUTIN,
/// each at 0 to 2.
/// </summary>
public class AeCutInDamage_R_ILO
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int OUT = 2;
    public const int BG2 = 0;
    public const int BG1 = 1;
    public const int GIRLSCUTIN = 2;
}
