/// <summary>
/// Names six indices, 0 to 5. FONT2 is 3 and comes before FONT1 at 5.
/// </summary>
public class AeBackUpOK
{
    public const int BASE = 0;
    public const int BUTTON = 1;
    public const int BTNFONT = 2;
    public const int FONT2 = 3;
    public const int GOOGLEACCOUNT = 4;
    public const int FONT1 = 5;
}
