/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasEventCutIn
{
	/// <summary>
	/// Values run from 0 to 45 with no gaps in ordinal name order. ENEMYNAME1 and ENEMYNAME2 come
	/// before the ENEMY_ names because 'N' sorts before '_'.
	/// </summary>
	public const int BALLOON1 = 0;
	public const int BALLOON2 = 1;
	public const int BALLOON3 = 2;
	public const int BALLOON4 = 3;
	/// <summary>
	/// BALLOONLINE1 to 6 run 4 to 9 and ENEMY_BALLOONLINE1 to 6 run 15 to 20, an offset of 11
	/// between matching suffixes; BALLOONLINE3 is 6 and ENEMY_BALLOONLINE3 is 17.
	/// </summary>
	public const int BALLOONLINE1 = 4;
	public const int BALLOONLINE2 = 5;
	public const int BALLOONLINE3 = 6;
	public const int BALLOONLINE4 = 7;
	public const int BALLOONLINE5 = 8;
	public const int BALLOONLINE6 = 9;
	public const int ENEMYNAME1 = 10;
	public const int ENEMYNAME2 = 11;
	public const int ENEMY_BALLOON1 = 12;
	public const int ENEMY_BALLOON2 = 13;
	public const int ENEMY_BALLOON3 = 14;
	public const int ENEMY_BALLOONLINE1 = 15;
	public const int ENEMY_BALLOONLINE2 = 16;
	public const int ENEMY_BALLOONLINE3 = 17;
	public const int ENEMY_BALLOONLINE4 = 18;
	public const int ENEMY_BALLOONLINE5 = 19;
	public const int ENEMY_BALLOONLINE6 = 20;
	public const int ENEMY_INLINE1_1 = 21;
	public const int ENEMY_INLINE1_2 = 22;
	public const int ENEMY_INLINE1_3 = 23;
	public const int ENEMY_INLINE2_1 = 24;
	public const int ENEMY_INLINE2_2 = 25;
	public const int ENEMY_INLINE3 = 26;
	public const int INEFFECT1 = 27;
	public const int INLINE1_1 = 28;
	public const int INLINE1_2 = 29;
	public const int INLINE1_3 = 30;
	public const int INLINE2_1 = 31;
	public const int INLINE2_2 = 32;
	public const int INLINE3 = 33;
	public const int MONOBALLOON1 = 34;
	public const int MONOBALLOON2 = 35;
	/// <summary>
	/// MONOBALLOONLINE1 to 6 are 36 to 41, so MONOBALLOONLINE1 + (n - 1) selects line n.
	/// </summary>
	public const int MONOBALLOONLINE1 = 36;
	public const int MONOBALLOONLINE2 = 37;
	public const int MONOBALLOONLINE3 = 38;
	public const int MONOBALLOONLINE4 = 39;
	public const int MONOBALLOONLINE5 = 40;
	public const int MONOBALLOONLINE6 = 41;
	public const int MONONAME1 = 42;
	public const int MONONAME2 = 43;
	public const int SKIPBTN = 44;
	public const int WHITE = 45;
}
