/// <summary>
/// Names four consecutive integer indices, BASE at 0 through FONT at 3.
/// </summary>
public class AeBackUpCancel
{
    public const int BASE = 0;
    public const int BUTTON = 1;
    public const int BTNFONT = 2;
    public const int FONT = 3;
}
