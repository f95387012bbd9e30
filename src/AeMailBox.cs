/// <summary>
/// Declares twenty constants 0 to 19. The nine BASE values keep AeMail's suffix order but sit one
/// lower, because no BLACK precedes them: BASERB is 0 here and 1 in AeMail.
/// </summary>
public class AeMailBox
{
	public const int BASERB		= 0;
	public const int BASER		= 1;
	public const int BASERT		= 2;
	public const int BASEB		= 3;
	public const int BASEC		= 4;
	public const int BASET		= 5;
	public const int BASELB		= 6;
	public const int BASEL		= 7;
	public const int BASELT		= 8;
	public const int TEXTBASER	= 9;
	public const int TEXTBASEC	= 10;
	public const int TEXTBASEL	= 11;
	public const int TEXT2		= 12;
	public const int TEXT1		= 13;
	public const int SCROLL		= 14;
	public const int AREAPOS	= 15;
	public const int ALLGETBTN	= 16;
	public const int READBTN	= 17;
	public const int UNREADBTN	= 18;
	public const int NOTHING	= 19;
}
