/// <summary>
/// Numbers OUT 0, LOOP 1 and IN 2, the reverse of the IN-first classes; four indices then restart
/// at 0.
/// </summary>
public class AeGirlsMesWin
{
	public const int OUT = 0;

	public const int LOOP = 1;

	public const int IN = 2;

	public const int MESSAGEWIN3 = 0;

	public const int MESSAGEWIN2 = 1;

	public const int MESSAGEWIN1 = 2;

	public const int MESSAGETEXT = 3;
}
