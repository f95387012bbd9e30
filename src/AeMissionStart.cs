/// <summary>
/// Declares six constants 0 to 5, with CIRCLE02 at 1 before CIRCLE01 at 2.
/// </summary>
public class AeMissionStart
{
	public const int BLACKBACK		= 0;
	public const int CIRCLE02		= 1;
	public const int CIRCLE01		= 2;
	public const int MISSIONNAME	= 3;
	public const int STAGENAME		= 4;
	public const int AREANAME		= 5;
}
