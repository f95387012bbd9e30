/// <summary>
/// Declares two constants, 0 and 1.
/// </summary>
public class AeTicker {
    public const int TICKERFRAME = 0;
    public const int TICKER      = 1;
}
