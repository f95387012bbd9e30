/// <summary>
/// Holds the same names and values as AeCinemaTransition01: three values 0 to 2, then five indices
/// 0 to 4.
/// </summary>
public class AeCinemaTransition02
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
