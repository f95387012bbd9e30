/// <summary>
/// Names 19 consecutive indices, 0 to 18. RANKLINE5 to RANKLINE1 take 1 to 5 and HINTLINE5 to
/// HINTLINE1 take 13 to 17. So RANKLINEn is 6 - n and HINTLINEn is 18 - n; for example, HINTLINE2
/// is 16.
/// </summary>
public class AeOpponentTitle
{
    public const int RANKBASE = 0;
    public const int RANKLINE5 = 1;
    public const int RANKLINE4 = 2;
    public const int RANKLINE3 = 3;
    public const int RANKLINE2 = 4;
    public const int RANKLINE1 = 5;
    public const int RATINGPOINT = 6;
    public const int RANK = 7;
    public const int RATINGPOINTTEXT = 8;
    public const int RANKTEXT = 9;
    public const int TITLEBASE = 10;
    public const int TITLEFONT = 11;
    public const int HINTFONT = 12;
    public const int HINTLINE5 = 13;
    public const int HINTLINE4 = 14;
    public const int HINTLINE3 = 15;
    public const int HINTLINE2 = 16;
    public const int HINTLINE1 = 17;
    public const int HINTTEXT = 18;
}
