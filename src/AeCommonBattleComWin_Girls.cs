/// <summary>
/// Holds the same names and values as AeCommonBattleComWin_Enemy, 0 to 9, with the COMWINBASE
/// suffixes falling as the values rise.
/// </summary>
public class AeCommonBattleComWin_Girls
{
	public const int COMWINBASE1_5 = 0;

	public const int COMWINBASE1_4 = 1;

	public const int COMWINBASE1_3 = 2;

	public const int COMWINBASE1_2 = 3;

	public const int COMWINBASE1_1 = 4;

	public const int COMWINBASE1_0 = 5;

	public const int GIRLSCOM = 6;

	public const int MINICUTINBASE = 7;

	public const int COMNAMEPOS = 8;

	public const int COMWORDPOS = 9;
}
