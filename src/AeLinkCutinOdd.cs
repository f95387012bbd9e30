/// <summary>
/// Names five indices where CUTINn is 5 - n, so CUTIN5 is 0 and CUTIN1 is 4.
/// </summary>
public class AeLinkCutinOdd
{
    public const int CUTIN5 = 0;
    public const int CUTIN4 = 1;
    public const int CUTIN3 = 2;
    public const int CUTIN2 = 3;
    public const int CUTIN1 = 4;
}
