/// <summary>
/// Declares two constants, BLACK as 0 and LOGOAERIA as 1.
/// </summary>
public class AeLogoGarreza
{
	public const int BLACK		= 0;
	public const int LOGOAERIA	= 1;
}
