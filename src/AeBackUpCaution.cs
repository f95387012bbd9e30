/// <summary>
/// Names five consecutive integer indices, BASE at 0 through CAUTIONAREA at 4.
/// </summary>
public class AeBackUpCaution
{
    public const int BASE = 0;
    public const int BUTTON = 1;
    public const int BTNFONT = 2;
    public const int FONT = 3;
    public const int CAUTIONAREA = 4;
}
