/*
 * Gives seven names the values 0 to 6 in name order, with SW01 through SW06 being 0 to 5.
 */
#region


public class AtlasSysWindow
{

    public const int SW01 = 0;

    public const int SW02 = 1;

    public const int SW03 = 2;

    public const int SW04 = 3;

    public const int SW05 = 4;

    public const int SW06 = 5;

    public const int TICKER = 6;
}

#endregion
