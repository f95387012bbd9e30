/// <summary>
/// Declares seven constants, 0 to 6. TEXTBOX_INPUT follows TEXTBOX at 5.
/// </summary>
public class AeUserDateInput {
    public const int BASE  = 0;
    
    public const int BUTTON  =  1;
    public const int AUTOINPUTBTN  =  2;

    public const int BTNFONT  = 3;

    public const int TEXTBOX  = 4;
    public const int TEXTBOX_INPUT  = 5;

    public const int FONT = 6;

}
