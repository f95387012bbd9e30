/// <summary>
/// Holds the same values as AeResultA: IN and LOOP at 0 and 1, and eleven indices from BASE at 0 to
/// RANK at 10.
/// </summary>
public class AeResultB
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int BASE = 0;
    public const int CIRCLER02 = 1;
    public const int CIRCLER01 = 2;
    public const int RESULTWINDOWC = 3;
    public const int RESULTWINDOWL = 4;
    public const int RESULTWINDOWR = 5;
    public const int RESULTLINE = 6;
    public const int RESULTWINFRAMEB = 7;
    public const int RESULTWINFRAMET = 8;
    public const int HYOUKA = 9;
    public const int RANK = 10;
}
