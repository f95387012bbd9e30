/// <summary>
/// Seven consecutive constants, 0 to 6: one base, three eyes, three mouths.
/// </summary>
public class AtlasGirlsFullBLVEGA_KAI
{
	public const int BASE = 0;
	public const int EYE1 = 1;
	public const int EYE2 = 2;
	public const int EYE3 = 3;
	public const int MOUTH1 = 4;
	public const int MOUTH2 = 5;
	public const int MOUTH3 = 6;
}
