/// <summary>
/// Defines IN, LOOP and OUT as 0 to 2, plus a single CINEMATRANSITION1 at 0.
/// </summary>
public class AeCinemaTransition03
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int OUT = 2;

	public const int CINEMATRANSITION1 = 0;
}
