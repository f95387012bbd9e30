/// <summary>
/// Holds two overlapping sets: IN and LOOP at 0 and 1, and RESULTCELL_GIRLS1 to RESULTCELL_GIRLS6
/// at 0 to 5, so RESULTCELL_GIRLSn is n - 1.
/// </summary>
public class AeResultGirlsExpFlow
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int RESULTCELL_GIRLS1 = 0;
    public const int RESULTCELL_GIRLS2 = 1;
    public const int RESULTCELL_GIRLS3 = 2;
    public const int RESULTCELL_GIRLS4 = 3;
    public const int RESULTCELL_GIRLS5 = 4;
    public const int RESULTCELL_GIRLS6 = 5;
}
