/// <summary>
/// Names a single index, BG, set to 0.
/// </summary>
public class AeResultBg
{
    public const int BG = 0;
}
