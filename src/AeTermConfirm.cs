/// <summary>
/// Declares eight constants, 0 to 7. BUTTONn equals n and BTNFONTn equals n plus 3.
/// </summary>
public class AeTermConfirm {
    public const int BASE  = 0;
    
    public const int BUTTON1  =  1;
    public const int BUTTON2  =  2;
    public const int BUTTON3  =  3;

    public const int BTNFONT1  = 4;
    public const int BTNFONT2  = 5;
    public const int BTNFONT3  = 6;

    public const int FONT = 7;

}
