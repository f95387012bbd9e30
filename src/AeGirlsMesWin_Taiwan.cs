/// <summary>
/// Holds the same names and values as AeGirlsMesWin, including OUT at 0 and IN at 2.
/// </summary>
public class AeGirlsMesWin_Taiwan
{
	public const int OUT = 0;

	public const int LOOP = 1;

	public const int IN = 2;

	public const int MESSAGEWIN3 = 0;

	public const int MESSAGEWIN2 = 1;

	public const int MESSAGEWIN1 = 2;

	public const int MESSAGETEXT = 3;
}
