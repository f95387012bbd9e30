/// <summary>
/// Defines three int indices 0 to 2, using the same three names that AeProbeResultDetail places at
/// 54, 56 and 57.
/// </summary>
public class AeStrategyTitle
{
	public const int RESULTLINE = 0;

	public const int QUESTTITLE = 1;

	public const int QUESTCATEGORY = 2;
}
