/// <summary>
/// Declares nine constants 0 to 8. The MESSAGEWINDOWBASE and NAMEPLATE groups each run in R, plain,
/// L order, followed by NEXTICON, TEXT and NAME.
/// </summary>
public class AeMessageWindow
{
	public const int MESSAGEWINDOWBASER		= 0;
	public const int MESSAGEWINDOWBASE		= 1;
	public const int MESSAGEWINDOWBASEL		= 2;
	public const int NAMEPLATER				= 3;
	public const int NAMEPLATE				= 4;
	public const int NAMEPLATEL				= 5;
	public const int NEXTICON				= 6;
	public const int TEXT					= 7;
	public const int NAME					= 8;
}
