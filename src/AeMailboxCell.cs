/// <summary>
/// Declares fourteen constants 0 to 13. CELLn equals 4 - n, and the three BALLOON values run R, C,
/// L from 4 to 6.
/// </summary>
public class AeMailboxCell
{
	public const int CELL4			= 0;
	public const int CELL3			= 1;
	public const int CELL2			= 2;
	public const int CELL1			= 3;
	public const int BALLOONR		= 4;
	public const int BALLOONC		= 5;
	public const int BALLOONL		= 6;
	public const int PRESENTICON	= 7;
	public const int TIMELIMIT		= 8;
	public const int INDEXTEXT		= 9;
	public const int TITLE			= 10;
	public const int DATEANDTIME	= 11;
	public const int NEWMARK		= 12;
	public const int TAPAREA		= 13;
}
