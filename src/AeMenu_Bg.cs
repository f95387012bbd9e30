/// <summary>
/// Declares 49 constants numbered 0 to 48 in declaration order. BGBACK1 to BGBACK3 and the PARTS
/// values come first. Three numbered groups follow, and in each one the value falls as the suffix
/// rises.
/// </summary>
public class AeMenu_Bg
{
	public const int BGBACK1	= 0;
	public const int BGBACK2	= 1;
	public const int BGBACK3	= 2;
	public const int PARTS1B	= 3;
	public const int PARTS1A	= 4;
	public const int PARTS2B	= 5;
	public const int PARTS2A	= 6;
	/// <summary>
	/// MARKnn equals 17 - nn, so MARK10 is 7 and MARK01 is 16.
	/// </summary>
	public const int MARK10		= 7;
	public const int MARK09		= 8;
	public const int MARK08		= 9;
	public const int MARK07		= 10;
	public const int MARK06		= 11;
	public const int MARK05		= 12;
	public const int MARK04		= 13;
	public const int MARK03		= 14;
	public const int MARK02		= 15;
	public const int MARK01		= 16;
	/// <summary>
	/// LINEEFnn equals 29 - nn: LINEEF12 is 17 and LINEEF01 is 28.
	/// </summary>
	public const int LINEEF12	= 17;
	public const int LINEEF11	= 18;
	public const int LINEEF10	= 19;
	public const int LINEEF09	= 20;
	public const int LINEEF08	= 21;
	public const int LINEEF07	= 22;
	public const int LINEEF06	= 23;
	public const int LINEEF05	= 24;
	public const int LINEEF04	= 25;
	public const int LINEEF03	= 26;
	public const int LINEEF02	= 27;
	public const int LINEEF01	= 28;
	/// <summary>
	/// DOTnn equals 49 - nn, so DOT20 is 29 and DOT01 ends the range at 48.
	/// </summary>
	public const int DOT20		= 29;
	public const int DOT19		= 30;
	public const int DOT18		= 31;
	public const int DOT17		= 32;
	public const int DOT16		= 33;
	public const int DOT15		= 34;
	public const int DOT14		= 35;
	public const int DOT13		= 36;
	public const int DOT12		= 37;
	public const int DOT11		= 38;
	public const int DOT10		= 39;
	public const int DOT09		= 40;
	public const int DOT08		= 41;
	public const int DOT07		= 42;
	public const int DOT06		= 43;
	public const int DOT05		= 44;
	public const int DOT04		= 45;
	public const int DOT03		= 46;
	public const int DOT02		= 47;
	public const int DOT01		= 48;
}
