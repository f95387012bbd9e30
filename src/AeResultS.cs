/// <summary>
/// Defines IN and LOOP as 0 and 1, then eleven indices restarting at 0, from BASE to RANK at 10, so
/// IN and BASE share the value 0.
/// </summary>
public class AeResultS
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int BASE = 0;

	public const int CIRCLER02 = 1;

	public const int CIRCLER01 = 2;

	public const int RESULTWINDOWC = 3;

	public const int RESULTWINDOWL = 4;

	public const int RESULTWINDOWR = 5;

	public const int RESULTLINE = 6;

	public const int RESULTWINFRAMEB = 7;

	public const int RESULTWINFRAMET = 8;

	public const int HYOUKA = 9;

	public const int RANK = 10;
}
