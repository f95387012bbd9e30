/// <summary>
/// Names five consecutive integer indices, BLACKBACK at 0 through ARENANAME at 4.
/// </summary>
public class AeArenaStart
{
    public const int BLACKBACK = 0;
    public const int CIRCLE02 = 1;
    public const int CIRCLE01 = 2;
    public const int STAGENAME = 3;
    public const int ARENANAME = 4;
}
