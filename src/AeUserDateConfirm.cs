/// <summary>
/// Declares eight constants, 0 to 7. The suffixes are reversed: BUTTON2 is 1 and BUTTON1 is 2,
/// unlike AeTermConfirm, where BUTTON1 is 1.
/// </summary>
public class AeUserDateConfirm {
    public const int BASE  = 0;
    
    public const int BUTTON2  =  1;
    public const int BUTTON1  =  2;

    public const int BTNFONT2  = 3;
    public const int BTNFONT1  = 4;

    public const int USERNAMEINPUT  = 5;
    public const int USERNAME  = 6;
    public const int FONT = 7;

}
