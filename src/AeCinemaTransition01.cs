/// <summary>
/// Defines IN, LOOP and OUT as 0 to 2, then CINEMATRANSITION1 to 5 as 0 to 4, so CINEMATRANSITIONn
/// equals n minus 1.
/// </summary>
public class AeCinemaTransition01
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int OUT = 2;

	public const int CINEMATRANSITION1 = 0;

	public const int CINEMATRANSITION2 = 1;

	public const int CINEMATRANSITION3 = 2;

	public const int CINEMATRANSITION4 = 3;

	public const int CINEMATRANSITION5 = 4;
}
