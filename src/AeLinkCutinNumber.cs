/// <summary>
/// Holds two overlapping sets: IN and LOOP at 0 and 1, and BLACK through LINKNULL at 0 to 4.
/// </summary>
public class AeLinkCutinNumber
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int BLACK = 0;
    public const int LINKFONT = 1;
    public const int LINKNUM = 2;
    public const int LINKNUMADD = 3;
    public const int LINKNULL = 4;
}
