/// <summary>
/// Fourteen int constants, 0 to 13: every DAMAGE value is its ATTACK counterpart plus 7, e.g.
/// DAMAGEEYE1 = 1 + 7 = 8.
/// </summary>
public class AtlasGirlsComBLANTARES
{
	public const int ATTACKBASE = 0;
	public const int ATTACKEYE1 = 1;
	public const int ATTACKEYE2 = 2;
	public const int ATTACKEYE3 = 3;
	public const int ATTACKMOUTH1 = 4;
	public const int ATTACKMOUTH2 = 5;
	public const int ATTACKMOUTH3 = 6;
	public const int DAMAGEBASE = 7;
	public const int DAMAGEEYE1 = 8;
	public const int DAMAGEEYE2 = 9;
	public const int DAMAGEEYE3 = 10;
	public const int DAMAGEMOUTH1 = 11;
	public const int DAMAGEMOUTH2 = 12;
	public const int DAMAGEMOUTH3 = 13;
}
