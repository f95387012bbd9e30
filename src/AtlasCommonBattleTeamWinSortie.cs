/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCommonBattleTeamWinSortie
{
	/// <summary>
	/// Values run from 0 to 57 without gaps in ordinal name order, giving 58 entries. Names shared
	/// with AtlasCommonBattle hold different numbers here, such as HPBAR1 at 7 against 50 there, so
	/// values from the two classes cannot be swapped.
	/// </summary>
	public const int DRAFTCROWN1 = 0;
	public const int DRAFTCROWN2 = 1;
	public const int DRAFTCROWN3 = 2;
	public const int EXCMARK = 3;
	public const int FINDMARK = 4;
	public const int FRIENDFONT = 5;
	public const int GUESTFONT = 6;
	public const int HPBAR1 = 7;
	public const int HPBAR2 = 8;
	public const int HPBAR3 = 9;
	public const int LDRMARK = 10;
	/// <summary>
	/// MEMBERHPBN set s and digit d map to 11 + 10 × (s - 1) + d; MEMBERHPBN3_9 is 11 + 20 + 9 =
	/// 40, the last digit entry before STAMINABASE.
	/// </summary>
	public const int MEMBERHPBN1_0 = 11;
	public const int MEMBERHPBN1_1 = 12;
	public const int MEMBERHPBN1_2 = 13;
	public const int MEMBERHPBN1_3 = 14;
	public const int MEMBERHPBN1_4 = 15;
	public const int MEMBERHPBN1_5 = 16;
	public const int MEMBERHPBN1_6 = 17;
	public const int MEMBERHPBN1_7 = 18;
	public const int MEMBERHPBN1_8 = 19;
	public const int MEMBERHPBN1_9 = 20;
	public const int MEMBERHPBN2_0 = 21;
	public const int MEMBERHPBN2_1 = 22;
	public const int MEMBERHPBN2_2 = 23;
	public const int MEMBERHPBN2_3 = 24;
	public const int MEMBERHPBN2_4 = 25;
	public const int MEMBERHPBN2_5 = 26;
	public const int MEMBERHPBN2_6 = 27;
	public const int MEMBERHPBN2_7 = 28;
	public const int MEMBERHPBN2_8 = 29;
	public const int MEMBERHPBN2_9 = 30;
	public const int MEMBERHPBN3_0 = 31;
	public const int MEMBERHPBN3_1 = 32;
	public const int MEMBERHPBN3_2 = 33;
	public const int MEMBERHPBN3_3 = 34;
	public const int MEMBERHPBN3_4 = 35;
	public const int MEMBERHPBN3_5 = 36;
	public const int MEMBERHPBN3_6 = 37;
	public const int MEMBERHPBN3_7 = 38;
	public const int MEMBERHPBN3_8 = 39;
	public const int MEMBERHPBN3_9 = 40;
	public const int STAMINABASE = 41;
	public const int STAMINACHIP1 = 42;
	public const int STAMINACHIP3 = 43;
	public const int STAMINACHIP4 = 44;
	public const int STAMINACHIP5 = 45;
	/// <summary>
	/// TEAMBASE1 to TEAMBASE5 are 46 to 50, so TEAMBASE1 + (n - 1) selects entry n.
	/// </summary>
	public const int TEAMBASE1 = 46;
	public const int TEAMBASE2 = 47;
	public const int TEAMBASE3 = 48;
	public const int TEAMBASE4 = 49;
	public const int TEAMBASE5 = 50;
	public const int TEAMBASEHPBASE1 = 51;
	public const int TEAMBASEHPBASE2 = 52;
	public const int TEAMBASEHPBASE3 = 53;
	public const int TEAMBASEHPDANGER = 54;
	public const int TEAMBREAK = 55;
	public const int TEAMDOWN = 56;
	public const int TEAMDOWNBLACK = 57;
}
