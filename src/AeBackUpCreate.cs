/// <summary>
/// Names eight indices, 0 to 7. The buttons and their fonts count down by name as the value rises,
/// so BUTTON3 is 1 and BUTTON1 is 3.
/// </summary>
public class AeBackUpCreate
{
    public const int BASE = 0;
    public const int BUTTON3 = 1;
    public const int BUTTON2 = 2;
    public const int BUTTON1 = 3;
    public const int BTNFONT3 = 4;
    public const int BTNFONT2 = 5;
    public const int BTNFONT1 = 6;
    public const int FONT = 7;
}
