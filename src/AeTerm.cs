/// <summary>
/// Declares five integer constants numbered 0 to 4.
/// </summary>
public class AeTerm {
    public const int BASE  = 0;
    public const int BUTTON  =  1;
    public const int BTNFONT  = 2;

    public const int TERMAREA = 3;

    public const int FONT = 4;

}
