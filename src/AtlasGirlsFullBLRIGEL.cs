/// <summary>
/// Eight constants, 0 to 7; two bases shift every eye and mouth up by one.
/// </summary>
public class AtlasGirlsFullBLRIGEL
{
	public const int BASE1 = 0;
	public const int BASE2 = 1;
	public const int EYE1 = 2;
	public const int EYE2 = 3;
	public const int EYE3 = 4;
	public const int MOUTH1 = 5;
	public const int MOUTH2 = 6;
	public const int MOUTH3 = 7;
}
