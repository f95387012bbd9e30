/// <summary>
/// Declares nineteen constants 0 to 18: BLACK, then nine BASE values and eight LINE values, with
/// MAILAREA last.
/// </summary>
public class AeMail
{
	public const int BLACK		= 0;
	public const int BASERB		= 1;
	public const int BASER		= 2;
	public const int BASERT		= 3;
	public const int BASEB		= 4;
	public const int BASEC		= 5;
	public const int BASET		= 6;
	public const int BASELB		= 7;
	public const int BASEL		= 8;
	public const int BASELT		= 9;
	/// <summary>
	/// The LINE group follows the BASE order but has no C entry, so its values end at 17 and
	/// MAILAREA takes 18.
	/// </summary>
	public const int LINERB		= 10;
	public const int LINER		= 11;
	public const int LINERT		= 12;
	public const int LINEB		= 13;
	public const int LINET		= 14;
	public const int LINELB		= 15;
	public const int LINEL		= 16;
	public const int LINELT		= 17;
	public const int MAILAREA	= 18;
}
