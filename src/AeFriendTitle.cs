/// <summary>
/// Defines nine constants, 0 to 8. AeOptionBase has the same hint names 22 higher, so HINTTEXT is 8
/// here and 30 there.
/// </summary>
public class AeFriendTitle {
    public const int TITLEBASE = 0;
    public const int TITLEFONT = 1;
    public const int HINTFONT = 2;
    public const int HINTLINE5 = 3;
    public const int HINTLINE4 = 4;
    public const int HINTLINE3 = 5;
    public const int HINTLINE2 = 6;
    public const int HINTLINE1 = 7;
    public const int HINTTEXT = 8;
}
