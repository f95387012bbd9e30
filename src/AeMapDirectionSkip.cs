/// <summary>
/// Declares a single constant, SWITCHING, equal to 0.
/// </summary>
public class AeMapDirectionSkip
{
	public const int SWITCHING	= 0;
}
