/// <summary>
/// Declares five constants, 0 to 4, with the same names and values as AeTermCheckNG.
/// </summary>
public class AeUserDateNG {
    public const int BASE  = 0;
    public const int BUTTON  =  1;
    public const int BTNFONT  = 2;

    public const int WARNING = 3;

    public const int FONT = 4;
}
