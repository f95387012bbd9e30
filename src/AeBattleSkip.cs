/// <summary>
/// Defines two groups of int constants: IN and LOOP take 0 and 1, then CIRCLE02 through SKIPTICKET
/// restart at 0 and run to 13, so IN and CIRCLE02 share the value 0.
/// </summary>
public class AeBattleSkip
{
	public const int IN = 0;

	public const int LOOP = 1;

	public const int CIRCLE02 = 0;

	public const int CIRCLE01 = 1;

	public const int BTNBASE1 = 2;

	public const int BTNBASE2 = 3;

	public const int BATTLETEXT = 4;

	public const int BATTLEBUTTON = 5;

	public const int FONT01 = 6;

	public const int BUTTONL = 7;

	public const int FONT03 = 8;

	public const int SKIPBUTTON = 9;

	public const int BATTLESKIPNUM = 10;

	public const int BATTLESKIPSPNUM = 11;

	public const int SKIPTICKETSP = 12;

	public const int SKIPTICKET = 13;
}
