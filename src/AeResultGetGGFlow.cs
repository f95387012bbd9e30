/// <summary>
/// Names five indices. BONUSFRAMEn is n - 1, from 0 to 3, and GETGG is 4.
/// </summary>
public class AeResultGetGGFlow
{
    public const int BONUSFRAME1 = 0;
    public const int BONUSFRAME2 = 1;
    public const int BONUSFRAME3 = 2;
    public const int BONUSFRAME4 = 3;
    public const int GETGG = 4;
}
