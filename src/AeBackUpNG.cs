/// <summary>
/// Names five consecutive integer indices, BASE at 0 through FONT at 4, with WARNING at 3.
/// </summary>
public class AeBackUpNG
{
    public const int BASE = 0;
    public const int BUTTON = 1;
    public const int BTNFONT = 2;
    public const int WARNING = 3;
    public const int FONT = 4;
}
