/// <summary>
/// Holds the same names and values as AeProbeResultWindow1, RESULTWINDOWC at 0 through
/// RESULTWINFRAMET at 7.
/// </summary>
public class AeProbeResultWindow2
{
	public const int RESULTWINDOWC = 0;

	public const int RESULTWINDOWL = 1;

	public const int RESULTWINDOWR = 2;

	public const int RESULTLINE = 3;

	public const int RESULTFONT = 4;

	public const int PROBENAME = 5;

	public const int RESULTWINFRAMEB = 6;

	public const int RESULTWINFRAMET = 7;
}
