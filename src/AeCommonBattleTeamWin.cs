/// <summary>
/// Defines two independent int numberings. NORMAL, N_TO_S, SPECIAL and S_TO_N take 0 to 3. The
/// other sixty-six constants restart at 0 and run without gaps to READY at 65, so values overlap
/// across the groups; for example, SPECIAL and STAMINACHIP4 are both 2. Callers compile these const
/// values in, so changing one requires rebuilding every user.
/// </summary>
public class AeCommonBattleTeamWin
{
	public const int NORMAL = 0;

	public const int N_TO_S = 1;

	public const int SPECIAL = 2;

	public const int S_TO_N = 3;

	public const int STAMINABASE = 0;

	/// <summary>
	/// STAMINACHIP5 to STAMINACHIP1 take 1 to 5, the reverse of their suffixes, so STAMINACHIPn
	/// equals 6 minus n.
	/// </summary>
	public const int STAMINACHIP5 = 1;

	public const int STAMINACHIP4 = 2;

	public const int STAMINACHIP3 = 3;

	public const int STAMINACHIP2 = 4;

	public const int STAMINACHIP1 = 5;

	public const int TEAMBASEHPBASE1 = 6;

	public const int TEAMBASEHPDANGER = 7;

	public const int TEAMBASEP6_2 = 8;

	public const int SPECIALBASE = 9;

	public const int SPECIALARROW1 = 10;

	public const int SPECIALARROW2 = 11;

	public const int SPECIALARROW3 = 12;

	public const int SPECIALARROW4 = 13;

	public const int SPECIALBASEEF = 14;

	public const int TEAMBASEP6_1 = 15;

	public const int TEAMBASEP4_1 = 16;

	public const int TEAMBASEP5_1 = 17;

	public const int TEAMBASEP5_FONT = 18;

	public const int TEAMBASEP5_FONTEF = 19;

	public const int TEAMBASEP3_2 = 20;

	public const int TEAMBASEP2_1 = 21;

	public const int TEAMBASEP3_1 = 22;

	public const int HPBAR = 23;

	/// <summary>
	/// MAXHP1 to MAXHP10000 take 24 to 28 and NOWHP1 to NOWHP10000 take 29 to 33, so each NOWHP
	/// value is its MAXHP value plus 5.
	/// </summary>
	public const int MAXHP1 = 24;

	public const int MAXHP10 = 25;

	public const int MAXHP100 = 26;

	public const int MAXHP1000 = 27;

	public const int MAXHP10000 = 28;

	public const int NOWHP1 = 29;

	public const int NOWHP10 = 30;

	public const int NOWHP100 = 31;

	public const int NOWHP1000 = 32;

	public const int NOWHP10000 = 33;

	public const int RINGTIMERBASE = 34;

	public const int RINGTIMER = 35;

	public const int RELIEFADD = 36;

	public const int BALLOONRELIEF = 37;

	public const int TEAMBREAK = 38;

	public const int GIRLSHEX = 39;

	public const int GIRLSHEXADD = 40;

	public const int TEAMDOWNBLACK = 41;

	public const int TEAMDOWN = 42;

	public const int LDRMARK = 43;

	/// <summary>
	/// BUFF1 to BUFF12 take 44 to 55, so BUFFn equals 43 plus n; BUFF12 is 43 + 12 = 55.
	/// </summary>
	public const int BUFF1 = 44;

	public const int BUFF2 = 45;

	public const int BUFF3 = 46;

	public const int BUFF4 = 47;

	public const int BUFF5 = 48;

	public const int BUFF6 = 49;

	public const int BUFF7 = 50;

	public const int BUFF8 = 51;

	public const int BUFF9 = 52;

	public const int BUFF10 = 53;

	public const int BUFF11 = 54;

	public const int BUFF12 = 55;

	public const int TEAMHOLD = 56;

	public const int TEAMLINK = 57;

	public const int TEAMLINKTAP = 58;

	public const int TEAMLINKTAPADD = 59;

	public const int CRITICAL = 60;

	public const int CRITICAL2 = 61;

	public const int DRAFTCROWN = 62;

	public const int DRAFTNO = 63;

	public const int RELOAD = 64;

	public const int READY = 65;
}
