/// <summary>
/// Defines IN, LOOP and OUT as 0 to 2, then sixteen indices restarting at 0, whose first four names
/// and values match AeStart. The TOFONT run at 4 to 9 and the TOFONT_EF run at 10 to 15 share the
/// same suffix order, so each EF value is its TOFONT partner plus 6.
/// </summary>
public class AeTimeOut
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int OUT = 2;

	public const int BLACKBACK = 0;

	public const int BTLSTBASE1 = 1;

	public const int BTLSTBASE2_2 = 2;

	public const int BTLSTBASE2_1 = 3;

	public const int TOFONT_P = 4;

	public const int TOFONT_U = 5;

	public const int TOFONT_E = 6;

	public const int TOFONT_M = 7;

	public const int TOFONT_I = 8;

	public const int TOFONT_T = 9;

	public const int TOFONT_EF_P = 10;

	public const int TOFONT_EF_U = 11;

	public const int TOFONT_EF_E = 12;

	public const int TOFONT_EF_M = 13;

	public const int TOFONT_EF_I = 14;

	public const int TOFONT_EF_T = 15;
}
