/// <summary>
/// Defines IN, LOOP and OUT as 0 to 2, then LOGAREA and CCCLOGTOP restarting at 0.
/// </summary>
public class AeCccLogBase
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int OUT = 2;

	public const int LOGAREA = 0;

	public const int CCCLOGTOP = 1;
}
