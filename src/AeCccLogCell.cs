/// <summary>
/// Defines IN, LOOP, UP and OUT as 0 to 3, then three indices restarting at 0.
/// </summary>
public class AeCccLogCell
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int UP = 2;

	public const int OUT = 3;

	public const int CCCLOGCELL3 = 0;

	public const int CCCLOGCELL1 = 1;

	public const int CCCLOGTEXT = 2;
}
