/// <summary>
/// Names two indices: CHIPBASE at 0 and CHIPADD at 1.
/// </summary>
public class AeResultGageChips
{
    public const int CHIPBASE = 0;
    public const int CHIPADD = 1;
}
