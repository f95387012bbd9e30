/// <summary>
/// Names six indices where CUTINn is 6 - n, so CUTIN6 is 0 and CUTIN1 is 5.
/// </summary>
public class AeLinkCutinEven
{
    public const int CUTIN6 = 0;
    public const int CUTIN5 = 1;
    public const int CUTIN4 = 2;
    public const int CUTIN3 = 3;
    public const int CUTIN2 = 4;
    public const int CUTIN1 = 5;
}
