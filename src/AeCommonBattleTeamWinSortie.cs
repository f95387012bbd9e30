/// <summary>
/// Defines thirty-one consecutive int indices 0 to 30. MAXHP1 to MAXHP10000 take 3 to 7, with each
/// NOWHP five above its MAXHP. STAMINACHIP5 down to STAMINACHIP1 take 14 to 18, so STAMINACHIPn
/// equals 19 minus n. Names shared with AeCommonBattleTeamWin carry different values here; for
/// example, HPBAR is 2 here and 23 there.
/// </summary>
public class AeCommonBattleTeamWinSortie
{
	public const int TEAMBASEHPBASE1 = 0;

	public const int TEAMBASEHPDANGER = 1;

	public const int HPBAR = 2;

	public const int MAXHP1 = 3;

	public const int MAXHP10 = 4;

	public const int MAXHP100 = 5;

	public const int MAXHP1000 = 6;

	public const int MAXHP10000 = 7;

	public const int NOWHP1 = 8;

	public const int NOWHP10 = 9;

	public const int NOWHP100 = 10;

	public const int NOWHP1000 = 11;

	public const int NOWHP10000 = 12;

	public const int TEAMBASE = 13;

	public const int STAMINACHIP5 = 14;

	public const int STAMINACHIP4 = 15;

	public const int STAMINACHIP3 = 16;

	public const int STAMINACHIP2 = 17;

	public const int STAMINACHIP1 = 18;

	public const int TEAMBREAK = 19;

	public const int GIRLSHEX = 20;

	public const int TEAMDOWNBLACK = 21;

	public const int TEAMDOWN = 22;

	public const int DRAFTCROWN = 23;

	public const int DRAFTNO = 24;

	public const int LDRMARK = 25;

	public const int EXCMARK = 26;

	public const int GUESTFONT = 27;

	public const int FRIENDFONT = 28;

	public const int FINDMARK = 29;

	public const int FINDNUM = 30;
}
