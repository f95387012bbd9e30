/// <summary>
/// Declares twenty-four constants, 0 to 23. Seven LINE, SHINE and STAR triples come first, then
/// BASE and TERMSFONT.
/// </summary>
public class AeTerms {

    public const int BG = 0;
    /// <summary>
    /// For k from 1 to 7, LINEk is 3k minus 2, SHINEk is 3k minus 1 and STARk is 3k; for example,
    /// STAR7 is 21.
    /// </summary>
    public const int LINE1 = 1;
    public const int SHINE1 = 2;
    public const int STAR1 = 3;
    public const int LINE2 = 4;
    public const int SHINE2 = 5;
    public const int STAR2 = 6;
    public const int LINE3 = 7;
    public const int SHINE3 = 8;
    public const int STAR3 = 9;
    public const int LINE4 = 10;
    public const int SHINE4 = 11;
    public const int STAR4 = 12;
    public const int LINE5 = 13;
    public const int SHINE5 = 14;
    public const int STAR5 = 15;
    public const int LINE6 = 16;
    public const int SHINE6 = 17;
    public const int STAR6 = 18;
    public const int LINE7 = 19;
    public const int SHINE7 = 20;
    public const int STAR7 = 21;

    public const int BASE = 22;

    public const int TERMSFONT = 23;
}
