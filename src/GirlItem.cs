/*
 * Keeps the player's owned characters and items: HoldGirl pairs per-instance values with master
 * records looked up by GID in OriginData, and GirlsSet and HoldItem hold equipment IDs and item
 * stock. Displayed stats are computed on demand from those master records, the current Level and
 * Rank, so only the raw values need storing. A HoldGirl is filled by a constructor, by LoadVer0001
 * or LoadVer0003 (both built on LoadBase), or by SetServerData and SetListData. The Save methods
 * write fields in exactly the order the matching loaders read them. Init must run first in every
 * constructor, since it creates the equipment sets and stat dictionaries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using Garrimex;

/// <summary>
/// One equipment set: a robot DUID plus two arms DUIDs, where -1 marks an empty slot.
/// </summary>
public class GirlsSet
{
	public int ROBOT_DUID = -1;
	public int[] ARMS_DUID = new int[2];

	/// <summary>
	/// The field initializer leaves both arms at 0, so they are reset here to -1 to mean
	/// unequipped.
	/// </summary>
	public GirlsSet()
	{
		ROBOT_DUID = -1;
		ARMS_DUID = new int[2];
		ARMS_DUID[0] = ARMS_DUID[1] = -1;
	}

	/// <summary>
	/// Allocates a new array, so the copy never shares its arms slots with the original. The
	/// original must have at least two arms entries.
	/// </summary>
	public GirlsSet( GirlsSet original )
	{
		ROBOT_DUID = original.ROBOT_DUID;
		ARMS_DUID = new int[ 2 ];
		for( int i = 0; i < ARMS_DUID.Length; ++i ){
			ARMS_DUID[ i ] = original.ARMS_DUID[ i ];
		}
	}

	/// <summary>
	/// True when any of the three IDs is not -1; for example, ROBOT_DUID -1 and ARMS_DUID {-1, 7}
	/// gives true.
	/// </summary>
	public bool			IsSet { get {
		if( ROBOT_DUID != -1 ){ return true; }
		for( int i = 0; i < ARMS_DUID.Length; ++i ){
			if( ARMS_DUID[i] != -1 ){ return true; }
		}
		return false;
	} }
}

public class HoldGirl
{
	/// <summary>
	/// Declaration order matters: SetServerData and SetListData compare the ordinals, so the state
	/// only ever rises from NONE to LIST to ALL.
	/// </summary>
	private enum SERVER_READ_STATE
	{
		NONE,
		LIST,
		ALL,
	}

	private int fatigue;
	private int army;
	private int rank;
	private int bonusPhysical;
	private int bonusEnergy;
	private int bonusGravity;
	private int bonusShoot;
	private int bonusMelee;
	private int bonusDefense;
	private int bonusSearch;
	private int bonusElect;
	private int bonusDexterity;
	private int bonusLucky;
	private int find;
	private SERVER_READ_STATE mState;
	/// <summary>
	/// Each of the four dictionaries maps the same ten stat names to lambdas that capture this
	/// instance, so a lookup always returns the value at call time.
	/// </summary>
	public Dictionary<string, Func<int>> DicStatus;
	public Dictionary<string, Func<int>> DicBonusStatus;
	public Dictionary<string, Func<int>> DicMaxStatus;
	public Dictionary<string, Func<int>> DicEvoStatus;

	/// <summary>
	/// Init runs first so the dictionaries close over the new object rather than _girl, and equip_
	/// holds fresh sets. Each set is then deep-copied through the GirlsSet copy constructor, so
	/// editing the copy's equipment leaves _girl untouched.
	/// </summary>
	public HoldGirl( HoldGirl _girl )
	{
		Init();

		DUID	 = _girl.DUID;
		GID		 = _girl.GID;
		Level	 = _girl.Level;
		Experience= _girl.Experience;
		LastExperience= _girl.LastExperience;
		IsDead	 = _girl.IsDead;
		Lock	= _girl.Lock;
		NewState= _girl.NewState;
		Find	= _girl.Find;
		Rank	 = _girl.Rank;
		Army	 = _girl.Army;
		Fatigue = _girl.Fatigue;

		BonusPhysical	  = _girl.BonusPhysical;
		BonusEnergy		= _girl.BonusEnergy;
		BonusGravity	   = _girl.BonusGravity;
		BonusShoot		 = _girl.BonusShoot;
		BonusMelee		 = _girl.BonusMelee;
		BonusDefense	   = _girl.BonusDefense;
		BonusSearch		= _girl.BonusSearch;
		BonusElect		 = _girl.BonusElect;
		BonusDexterity	 = _girl.BonusDexterity;
		BonusLucky		 = _girl.BonusLucky;

		TeamNo = _girl.TeamNo;
		TeamPos = _girl.TeamPos;
		for(int i = 0; i < equip_.Length; i++){
			equip_[i] = new GirlsSet(_girl.equip_[i]);
		}
		mState = _girl.mState;
		NewState = _girl.NewState;

		UpdateVGID();
	}

	public HoldGirl()
	{
		Init();
	}

	/// <summary>
	/// Level is used directly as an index into OriginData.ExpGirls, so Experience starts exactly at
	/// that level's threshold.
	/// </summary>
	public HoldGirl( string gid, int level )
	{
		Init();

		GID = gid;
		Level = level;
		Experience = OriginData.ExpGirls[ level ];
		IsDead = false;

		UpdateVGID();
	}

	public HoldGirl( int duid, string gid, int level )
	{
		Init();

		DUID = duid;
		GID = gid;
		Level = level;
		Experience = OriginData.ExpGirls[ level ];
		IsDead = false;

		UpdateVGID();
	}

	/// <summary>
	/// These setters are private: only constructors, loaders, SetServerData, SetListData, SetResult
	/// and ExpAddLocal change them.
	/// </summary>
	public int DUID		{ get; private set; }
	public string GID	{ get; private set; }
	public int Level	{ get; private set; }
	public int Experience		{ get; private set; }
	public int LastExperience	{ get; private set; }
	public bool IsDead			{ get; set; }
	public bool Lock { get; set; }
	public UserData.NEW_FLAG NewState { get; set; }
	public int Rank {
		get {
			return rank;
		}
		set {
			rank = value;
		}
	}
	public int Army {
		get {
			return army;
		}
		set {
			army = value;
		}
	}
	public int Fatigue {
		get {
			return fatigue;
		}
		set {
			fatigue = value;
		}
	}
	public int BonusPhysical {
		get {
			return bonusPhysical;
		}
		set {
			bonusPhysical = value;
		}
	}
	public int BonusEnergy {
		get {
			return bonusEnergy;
		}
		set {
			bonusEnergy = value;
		}
	}
	public int BonusGravity {
		get {
			return bonusGravity;
		}
		set {
			bonusGravity = value;
		}
	}
	public int BonusShoot {
		get {
			return bonusShoot;
		}
		set {
			bonusShoot = value;
		}
	}
	public int BonusMelee {
		get {
			return bonusMelee;
		}
		set {
			bonusMelee = value;
		}
	}
	public int BonusDefense {
		get {
			return bonusDefense;
		}
		set {
			bonusDefense = value;
		}
	}
	public int BonusSearch {
		get {
			return bonusSearch;
		}
		set {
			bonusSearch = value;
		}
	}
	public int BonusElect {
		get {
			return bonusElect;
		}
		set {
			bonusElect = value;
		}
	}
	public int BonusDexterity {
		get {
			return bonusDexterity;
		}
		set {
			bonusDexterity = value;
		}
	}
	public int BonusLucky {
		get {
			return bonusLucky;
		}
		set {
			bonusLucky = value;
		}
	}
	public int Find {
		get {
			return find;
		}
		set {
			find = value;
		}
	}

	/// <summary>
	/// Both GIDs are read from the master record on each access, so GID must be a key in
	/// OriginData.Girls.
	/// </summary>
	public string	EvNextGID { get { return OriginData.Girls[ GID ].EvolutionNext; } private set{} }
	public string	EvBaseGID { get { return OriginData.Girls[ GID ].EvolutionBase; } private set{} }
	/// <summary>
	/// VGID is not recomputed here; it follows the new GID only after UpdateVGID is called.
	/// </summary>
	public void		UpdateGID( string nextGID ){ GID = nextGID; }

	public string VGID { get; private set; }
	public bool IsNew { get { return NewState != UserData.NEW_FLAG.NONE; } }

	public void UpdateVGID( )
	{
		// GID "NONE" short-circuits before EvBaseGID is evaluated, so no master lookup happens. A
		// record whose EvolutionBase is "NONE" keeps its own GID; otherwise VGID is the base GID,
		// shared by every stage that names that base.
		VGID = (( GID == "NONE" || EvBaseGID == "NONE" ) ? GID : EvBaseGID);
	}

	/// <summary>
	/// Four equipment sets. Equip is index 0, and the saveno arguments below index into this array
	/// (0-3).
	/// </summary>
	private GirlsSet[] equip_ = new GirlsSet[4];
	public GirlsSet		Equip { get { return equip_[0]; } }
	public GirlsSet[]	EquipList { get { return equip_; } }

	public int TeamNo { get; private set; }
	public int TeamPos { get; private set; }

	/// <summary>
	/// A girl counts as on a team only when both TeamNo and TeamPos are set; the leader is team 0,
	/// position 0.
	/// </summary>
	public bool IsTeam { get { return (TeamNo != -1 && TeamPos != -1); } }
	public bool IsTeamLeader { get { return (TeamNo == 0 && TeamPos == 0); } }
	public bool IsReadAll { get { return mState == SERVER_READ_STATE.ALL; } }

	/// <summary>
	/// Linear interpolation between the level-1 and level-99 values, truncated toward zero. For
	/// example, lv1 10, lv99 206, Level 50: 196/98 = 2, times 49 = 98, giving 108. At Level 1 the
	/// result is lv1.
	/// </summary>
	public int LvPer(int lv99, int lv1)
	{
		return  (((int)(((float)(lv99-lv1)/98) * (Level-1))) + lv1);
	}

	/// <summary> スタミナ(0-5)
	public int Stamina
	{
		// Ceiling of Fatigue/20, clamped to 0-5. For example, 0 → 19/20 = 0, 1 → 1, 41 → 60/20 =
		// 3, 100 → 119/20 = 5, and 120 → 6, clamped to 5.
		get
		{
			return Mathf.Clamp( ( Fatigue + 20 - 1 ) / 20, 0, 5 );
		}
	}

	/// <summary> 名前
	public string			Name			{ get { return OriginData.Girls[ GID ].Name; } }
	/// <summary> 型
	public ROBOT_TYPE		RobotType		{ get { return OriginData.Girls[ GID ].RobotType; } }
	/// <summary> レア
	public STAR_CLASS		StarClass		{ get { return OriginData.Girls[ GID ].StarClass; } }
	/// <summary> ソートID
	public int				SortID			{ get { return OriginData.Girls[ GID ].SortID; } }

	/// <summary> 体力
	public int				Physical	 { get{ return LvPer(OriginData.Girls[ GID ].PhysicalLv99,	OriginData.Girls[ GID ].PhysicalLv1); } }
	/// <summary> 知力
	public int				Energy		 { get{ return LvPer(OriginData.Girls[ GID ].EnergyLv99,	OriginData.Girls[ GID ].EnergyLv1); } }
	/// <summary> 重力
	public int				Gravity		 { get{ return LvPer(OriginData.Girls[ GID ].GravityLv99,	OriginData.Girls[ GID ].GravityLv1); } }
	/// <summary> 射撃
	public int				Shoot		 { get{ return LvPer(OriginData.Girls[ GID ].ShootLv99,		OriginData.Girls[ GID ].ShootLv1); } }
	/// <summary> 白兵
	public int				Melee		 { get{ return LvPer(OriginData.Girls[ GID ].MeleeLv99,		OriginData.Girls[ GID ].MeleeLv1); } }
	/// <summary> 防御
	public int				Defense		 { get{ return LvPer(OriginData.Girls[ GID ].DefenseLv99,	OriginData.Girls[ GID ].DefenseLv1); } }
	/// <summary> 調査
	public int				Search		 { get{ return LvPer(OriginData.Girls[ GID ].SearchLv99,	OriginData.Girls[ GID ].SearchLv1); } }
	/// <summary> 電子
	public int				Elect		 { get{ return LvPer(OriginData.Girls[ GID ].ElectLv99,		OriginData.Girls[ GID ].ElectLv1); } }
	/// <summary> 器用
	public int				Dexterity	 { get{ return LvPer(OriginData.Girls[ GID ].DexterityLv99,	OriginData.Girls[ GID ].DexterityLv1); } }
	/// <summary> 運気
	public int				Lucky		 { get{ return LvPer(OriginData.Girls[ GID ].LuckyLv99,		OriginData.Girls[ GID ].LuckyLv1); } }

	/// <summary> 体力
	public int				EvoPhysical	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].PhysicalLv99,	OriginData.Girls[ EvNextGID ].PhysicalLv1); } }
	/// <summary> 知力
	public int				EvoEnergy	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].EnergyLv99,	OriginData.Girls[ EvNextGID ].EnergyLv1); } }
	/// <summary> 重力
	public int				EvoGravity	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].GravityLv99,	OriginData.Girls[ EvNextGID ].GravityLv1); } }
	/// <summary> 射撃
	public int				EvoShoot	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].ShootLv99,	OriginData.Girls[ EvNextGID ].ShootLv1); } }
	/// <summary> 白兵
	public int				EvoMelee	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].MeleeLv99,	OriginData.Girls[ EvNextGID ].MeleeLv1); } }
	/// <summary> 防御
	public int				EvoDefense	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].DefenseLv99,	OriginData.Girls[ EvNextGID ].DefenseLv1); } }
	/// <summary> 調査
	public int				EvoSearch	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].SearchLv99,	OriginData.Girls[ EvNextGID ].SearchLv1); } }
	/// <summary> 電子
	public int				EvoElect	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].ElectLv99,	OriginData.Girls[ EvNextGID ].ElectLv1); } }
	/// <summary> 器用
	public int				EvoDexterity { get{ return LvPer(OriginData.Girls[ EvNextGID ].DexterityLv99, OriginData.Girls[ EvNextGID ].DexterityLv1); } }
	/// <summary> 運気
	public int				EvoLucky	 { get{ return LvPer(OriginData.Girls[ EvNextGID ].LuckyLv99,	OriginData.Girls[ EvNextGID ].LuckyLv1); } }

	/// <summary> 固有武器
	public string			SpArms			{ get { return OriginData.Girls[ GID ].SpArms[ Rank - 1 ]; } }
	/// <summary> 属性
	public ELEMENT_TYPE		SpElementType	{ get { return (SpArms != "NONE" ? OriginData.StarWeapons[ SpArms ].Element : ELEMENT_TYPE.NONE); } }
	/// <summary> 命中率
	public int				SpHit			{ get { return (SpArms != "NONE" ? OriginData.StarWeapons[ SpArms ].Hit : 0); } }
	/// <summary> 威力
	public int				SpPower			{ get { return (SpArms != "NONE" ? OriginData.StarWeapons[ SpArms ].Power : 0); } }
	/// <summary> カットイン
	public string			SpArmsCinema	{ get { return (SpArms != "NONE" ? OriginData.StarWeapons[ SpArms ].Cinema : String.Empty); } }

	/// <summary>
	/// Compares Level with the cap for the current Rank by equality only, so a Level above the cap
	/// reads as not max.
	/// </summary>
	public bool				IsLevelMax		{ get { return OriginData.GirlsLevelCaps[ Rank ].LevelCap == Level; } }

	/// <summary>
	/// Sets the defaults every constructor relies on: DUID -1, GID "NONE", rank 1, fatigue 100, no
	/// team (-1/-1), read state NONE and a NEW flag. It also builds the four equipment sets and the
	/// four stat dictionaries.
	/// </summary>
	private void Init( )
	{
		DUID = -1;
		GID  = "NONE";
		Level= 1;
		Experience = 0;
		LastExperience = 0;
		IsDead  = false;
		Lock = false;
		NewState = UserData.NEW_FLAG.NEW;
		Find = 0;

		rank = 1;
		army = 0;
		fatigue = 100;
		bonusPhysical = 0;
		bonusEnergy = 0;
		bonusGravity = 0;
		bonusShoot = 0;
		bonusMelee = 0;
		bonusDefense = 0;
		bonusSearch = 0;
		bonusElect = 0;
		bonusDexterity = 0;
		bonusLucky = 0;
		find = 0;

		for(int i = 0; i < equip_.Length; i++){ equip_[i] = new GirlsSet(); }
		TeamNo = -1;
		TeamPos = -1;

		mState = SERVER_READ_STATE.NONE;

		// Base stats, interpolated from this girl's master record at the current Level.
		DicStatus = new Dictionary<string, Func<int>>()
		{
			{ "Physical", ()	=> Physical },
			{ "Energy",	 ()		=> Energy },
			{ "Gravity",  ()	=> Gravity },
			{ "Shoot",	() 		=> Shoot },
			{ "Melee",	() 		=> Melee },
			{ "Defense",  ()	=> Defense },
			{ "Search",	() 		=> Search },
			{ "Elect",	() 		=> Elect },
			{ "Dexterity",()	=> Dexterity },
			{ "Lucky",	() 		=> Lucky },
		};
		DicBonusStatus = new Dictionary<string, Func<int>>()
		{
			{ "Physical", ()		=> BonusPhysical },
			{ "Energy",	 ()			=> BonusEnergy },
			{ "Gravity",  ()		=> BonusGravity },
			{ "Shoot",	() 			=> BonusShoot },
			{ "Melee",	() 			=> BonusMelee },
			{ "Defense",  ()		=> BonusDefense },
			{ "Search",	() 			=> BonusSearch },
			{ "Elect",	() 			=> BonusElect },
			{ "Dexterity",()		=> BonusDexterity },
			{ "Lucky",	() 			=> BonusLucky },
		};

		// Upper limits come from GameCalc.GirlMaxParameter, given the current GID's master record
		// and the stat name.
		DicMaxStatus = new Dictionary<string, Func<int>>()
		{
			{ "Physical", ()	=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Physical" ) },
			{ "Energy",	 ()		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Energy" ) },
			{ "Gravity",  ()	=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Gravity" ) },
			{ "Shoot",	() 		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Shoot" ) },
			{ "Melee",	() 		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Melee" ) },
			{ "Defense",  ()	=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Defense" ) },
			{ "Search",	() 		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Search" ) },
			{ "Elect",	() 		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Elect" ) },
			{ "Dexterity",()	=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Dexterity" ) },
			{ "Lucky",	() 		=> GameCalc.GirlMaxParameter( OriginData.Girls[GID], "Lucky" ) },
		};
		// Evolved stats use the EvNextGID master record at the current Level, so EvolutionNext
		// must also be a key in OriginData.Girls.
		DicEvoStatus = new Dictionary<string, Func<int>>()
		{
			{ "Physical", ()	=> EvoPhysical },
			{ "Energy",	 ()		=> EvoEnergy },
			{ "Gravity",  ()	=> EvoGravity },
			{ "Shoot",	() 		=> EvoShoot },
			{ "Melee",	() 		=> EvoMelee },
			{ "Defense",  ()	=> EvoDefense },
			{ "Search",	() 		=> EvoSearch },
			{ "Elect",	() 		=> EvoElect },
			{ "Dexterity",()	=> EvoDexterity },
			{ "Lucky",	() 		=> EvoLucky },
		};

	}


	/// <summary> セーブファイル読み込み(ベース分)
	public static HoldGirl LoadBase( BinaryReader reader )
	{
		// Object initializer assignments run in textual order, so the reader is consumed in
		// exactly SaveBase's order: 12 base values, then 10 bonuses. Bools are stored as int 1 for
		// true. Equipment and VGID are left to the versioned loaders.
		var ret = new HoldGirl(){
			DUID = reader.GetInt(),
			GID = reader.GetString(),
			Level = reader.GetInt(),
			Experience = reader.GetInt(),
			LastExperience = reader.GetInt(),
			Fatigue = reader.GetInt(),
			IsDead = (reader.GetInt() == 1 ? true : false),
			Army = reader.GetInt(),
			Lock = (reader.GetInt() == 1 ? true : false),
			NewState = (UserData.NEW_FLAG)reader.GetInt(),
			find = reader.GetInt(),
			Rank = reader.GetInt(),

			bonusPhysical = reader.GetInt(),
			bonusEnergy = reader.GetInt(),
			bonusGravity = reader.GetInt(),
			bonusShoot = reader.GetInt(),
			bonusMelee = reader.GetInt(),
			bonusDefense = reader.GetInt(),
			bonusSearch = reader.GetInt(),
			bonusElect = reader.GetInt(),
			bonusDexterity = reader.GetInt(),
			bonusLucky = reader.GetInt(),
			 
		};
		return ret;
	}
	/// <summary>
	/// Reads only the first equipment set (3 ints); sets 1-3 keep the -1 values from Init.
	/// </summary>
	public static HoldGirl LoadVer0001( BinaryReader reader )
	{
		var output = LoadBase( reader );
		output.Equip.ROBOT_DUID = reader.GetInt();
		for( int j = 0 ; j < output.Equip.ARMS_DUID.Length ; ++j ){
			output.Equip.ARMS_DUID[j] = reader.GetInt();
		}
		output.UpdateVGID();
		return output;
	}

	/// <summary>
	/// Reads all four equipment sets, 3 ints each, so 12 ints follow the base block.
	/// </summary>
	public static HoldGirl LoadVer0003( BinaryReader reader )
	{
		var output = LoadBase( reader );
		foreach( var equip in output.EquipList ){
			equip.ROBOT_DUID = reader.GetInt();
			for( int j = 0 ; j < equip.ARMS_DUID.Length ; ++j ){
				equip.ARMS_DUID[j] = reader.GetInt();
			}
		}
		output.UpdateVGID();
		return output;
	}


	/// <summary>
	/// Writes 22 values: DUID through Rank (12), then the ten bonuses, in the order LoadBase reads
	/// them.
	/// </summary>
	private static void SaveBase( HoldGirl girl, BinaryBuilder writer )
	{
		writer.Add( girl.DUID );
		writer.Add( girl.GID );
		writer.Add( girl.Level );
		writer.Add( girl.Experience );
		writer.Add( girl.LastExperience );
		writer.Add( girl.Fatigue );
		writer.Add( (girl.IsDead ? 1 : 0) );
		writer.Add( girl.Army );
		writer.Add( (girl.Lock ? 1 : 0) );
		writer.Add( (int)girl.NewState );
		writer.Add( girl.Find );
		writer.Add( girl.Rank );

		writer.Add( girl.BonusPhysical );
		writer.Add( girl.BonusEnergy );
		writer.Add( girl.BonusGravity );
		writer.Add( girl.BonusShoot );
		writer.Add( girl.BonusMelee );
		writer.Add( girl.BonusDefense );
		writer.Add( girl.BonusSearch );
		writer.Add( girl.BonusElect );
		writer.Add( girl.BonusDexterity );
		writer.Add( girl.BonusLucky );

	}
	/// <summary>
	/// A null girl is written as a default instance (DUID -1, GID "NONE"), so the record keeps its
	/// full layout and the reader stays aligned.
	/// </summary>
	public static void SaveVer0001(HoldGirl girl, BinaryBuilder writer)
	{
		if( girl == null ){
			girl = new HoldGirl();
		}
		SaveBase( girl, writer );
		GirlsSet _set = girl.Equip;
		writer.Add( _set.ROBOT_DUID );
		for( int i = 0; i < _set.ARMS_DUID.Length; ++i ){
			writer.Add( _set.ARMS_DUID[i] );
		}
	}


	/// <summary>
	/// Same as SaveVer0001, but writes all four equipment sets so LoadVer0003 can read them back.
	/// </summary>
	public static void SaveVer0003(HoldGirl girl, BinaryBuilder writer)
	{
		if( girl == null ){
			girl = new HoldGirl();
		}
		SaveBase( girl, writer );
		foreach( var _set in girl.EquipList ){
			writer.Add( _set.ROBOT_DUID );
			for( int i = 0; i < _set.ARMS_DUID.Length; ++i ){
				writer.Add( _set.ARMS_DUID[i] );
			}
		}
	}


	public void Clear( )
	{

	}


	/// <summary> チーム設定
	/// <param name="no"> チーム番号 (0-4)
	/// <param name="pos"> チーム内位置 (0-5)
	public void TeamSet(int no, int pos)
	{
		// Values are stored as given; CheckRobotUserID range-checks them before indexing
		// UserData.Teams.
		TeamNo = no;
		TeamPos = pos;
	}


	/// <summary> チーム設定削除
	public void TeamDel()
	{
		// Setting both to -1 makes IsTeam false.
		TeamNo = -1;
		TeamPos = -1;
	}


	/// <summary>ユーザーロボットIDチェック
	/// <returns>ユーザーロボットID、見つからなければnull
	public string CheckRobotUserID(TeamUnit reserve_unit = null)
	{
		// Without a reserve unit, the slot is taken from TeamNo/TeamPos. It must hold this exact
		// instance (reference comparison) and a robot. The first RobotsUsers entry whose Girl
		// equals this GID and whose Robot equals the robot's RID supplies the ID.
		if (reserve_unit == null) {
			if (IsTeam == false) { return null; }

			//チーム枠範囲チェック
			if ((TeamPos < 0) || (TeamPos >= 6)) { return null; }
			if ((TeamNo < 0) || (TeamNo >= UserData.Teams.LIST_MAX)) { return null; }

			TeamUnit team_unit = UserData.Teams[TeamNo].Unit[TeamPos];
			if (team_unit.Girl != this) { return null; }
			if (team_unit != null && team_unit.Girl != null && team_unit.Robot != null) {
				foreach (DataRobotsUser d in OriginData.RobotsUsers.List.Values) {
					if (d.Girl == team_unit.Girl.GID && d.Robot == team_unit.Robot.RID) {
						//チームで使用中
						return d.ID;
					}
				}
			}
		} else {
			// For a reserve unit, the same matching is applied to the passed unit instead of the
			// team slot.
			if (reserve_unit.Girl != this) { return null; }
			if (reserve_unit != null && reserve_unit.Girl != null && reserve_unit.Robot != null) {
				foreach (DataRobotsUser d in OriginData.RobotsUsers.List.Values) {
					if (d.Girl == reserve_unit.Girl.GID && d.Robot == reserve_unit.Robot.RID) {
						//サブで使用中
						return d.ID;
					}
				}
			}
		}
		return null;
	}


	/// <summary>
	/// A null robot stores -1. A null arms array leaves both arms IDs unchanged; otherwise arms
	/// needs at least two entries, and each null entry stores -1.
	/// </summary>
	public void SetEquip(HoldRobot robot, HoldArms[] arms, int saveno=0)
	{
		var _equip = equip_[saveno];
		_equip.ROBOT_DUID = (robot!=null ? robot.DUID : -1);
		if( arms != null ){
			for( int i = 0; i < _equip.ARMS_DUID.Length; ++i ){
				if (arms[ i ] != null) {
					_equip.ARMS_DUID[i] = arms[ i ].DUID;
				} else {
					_equip.ARMS_DUID[i] = -1;
				}
			}
		}
	}

	/// <summary>
	/// Searches the held robots for the stored DUID. When team is true, robots already on a team
	/// are skipped. A robot whose type differs from this girl's RobotType also yields null.
	/// </summary>
	public HoldRobot GetEquipRobot( int saveno = 0, bool team = true )
	{
		int equip = equip_[saveno].ROBOT_DUID;
		var robots = UserData.Robots.GetHoldRobot(a=>a != null);
		var robot = robots.Find(a=>a.DUID == equip && (!team || !a.IsTeam));
		if (robot == null)	{ return null; }
		if (robot != null && robot.RobotType != RobotType)	{ return null; }
		return robot;
	}

	/// <summary>
	/// Like GetEquipRobot for one arms slot (0 or 1). The arm must also pass EquipCheck for this
	/// girl's RobotType.
	/// </summary>
	public HoldArms GetEquipArms( int slot, int saveno = 0, bool team = true )
	{
		int equip = equip_[saveno].ARMS_DUID[slot];
		var arms = UserData.Arms.GetHoldArms(a=>a != null);
		var arm = arms.Find(a=>a.DUID == equip && (!team || !a.IsTeam));
		if (arm == null)	{ return null; }
		if (arm != null && !arm.EquipCheck(RobotType))	{ return null; }
		return arm;
	}

	/// <summary>
	/// Raises the read state to ALL and overwrites the server-provided fields, then refreshes VGID.
	/// LastExperience, Army, Lock, NewState, equipment and team placement are left as they were.
	/// </summary>
	public void SetServerData( JsonData data )
	{
		if( (int)mState < (int)SERVER_READ_STATE.ALL ){
			mState = SERVER_READ_STATE.ALL;
		}
		DUID		= BaseAPI.getInt( data, BaseAPI.DATA.ID );
		GID			= BaseAPI.getString( data, BaseAPI.DATA.TYPE );
		Level		= BaseAPI.getInt( data, BaseAPI.DATA.LV );
		Experience	= BaseAPI.getInt( data, BaseAPI.DATA.EXP );
		Fatigue		= BaseAPI.getInt( data, BaseAPI.DATA.FATIGUE );
		IsDead		= (BaseAPI.getInt( data, BaseAPI.DATA.DEAD ) == 1 ? true : false);
		Rank		= BaseAPI.getInt( data, BaseAPI.DATA.RANK );
		find		= BaseAPI.getInt( data, BaseAPI.DATA.FIND );
		bonusPhysical	= BaseAPI.getInt( data, BaseAPI.DATA.PHYSICAL );
		bonusEnergy		= BaseAPI.getInt( data, BaseAPI.DATA.ENERGY );
		bonusGravity	= BaseAPI.getInt( data, BaseAPI.DATA.GRAVITY );
		bonusShoot		= BaseAPI.getInt( data, BaseAPI.DATA.SHOOT );
		bonusMelee		= BaseAPI.getInt( data, BaseAPI.DATA.MELEE );
		bonusDefense	= BaseAPI.getInt( data, BaseAPI.DATA.DEFENCE );
		bonusSearch		= BaseAPI.getInt( data, BaseAPI.DATA.SEARCH );
		bonusElect		= BaseAPI.getInt( data, BaseAPI.DATA.ELECT );
		bonusDexterity	= BaseAPI.getInt( data, BaseAPI.DATA.DEXT );
		bonusLucky		= BaseAPI.getInt( data, BaseAPI.DATA.LUCK );
		UpdateVGID();
	}


	/// <summary> リストデータから値を取得
	/// <param name="duid"> ユーザー依存ID
	/// <param name="gid"> 素材ID
	public void SetListData(int duid, string gid)
	{
		// Raises the state only if it is below LIST, so a girl already fully read stays ALL. VGID
		// is not refreshed here.
		if( (int)mState < (int)SERVER_READ_STATE.LIST ){
			mState = SERVER_READ_STATE.LIST;
		}
		DUID = duid;
		GID = gid;
	}


	/// <summary> 経験値取得し、レベルを再計算する（ローカルでのみ計算）
	public void ExpAddLocal( int exp )
	{
		// The previous total is kept in LastExperience before the gain is added.
		LastExperience = Experience;
		Experience += exp;
		// Experience is capped at the level-99 threshold. Hitting the cap sets Level to 99 and
		// returns before the level loop.
		if( Experience >= OriginData.ExpGirls[99] ){
			Experience = OriginData.ExpGirls[99];
			Level = 99;
			return;
		}
		
		// The loop indexes ExpGirls[Level+1], so it stops at 99 and never reads index 100.
		if( Level == 99 )	{ return; }
		// Advances one level per threshold crossed. For example, Level 1 with thresholds 100 and
		// 250 for levels 2 and 3, gaining 300, ends at Level 3 if level 4 needs more than 300.
		while( Experience >= OriginData.ExpGirls[Level+1] ){
			++Level;
			if( Level == 99 ) { break; }
		}
	}

	/// <summary> サーバーから結果が得られた際の値を適用 */
	public void SetResult( int exp, int level, int fatigue )
	{
		// Server values replace the local ones unchecked; the old Experience moves to
		// LastExperience.
		Level = level;
		LastExperience = Experience;
		Experience = exp;
		Fatigue = fatigue;
	}

	/// <summary> 次のレベルまでの必要経験値
	/// <returns> 次のレベルまでの必要経験値
	public int GetNextExp()
	{
		// Result is the next level's requirement from ExpGirls.GetNextExp(Level+1) minus the
		// current total.
		return (OriginData.ExpGirls.GetNextExp( Level+1 ) - Experience);
	}

	/// <summary> 疲労度を設定
	/// <param name="fatigue"> 疲労度(0-100)
	public void SetFatigue( int fatigue )
	{
		Fatigue = fatigue;
	}


	/// <summary> 疲労度を適用(ローカルのみ)
	public void FatigueBattleLocal( RESULT result, bool isBroken )
	{
		// Every battle costs 10, adjusted by result: S +3, A +1, B 0, C and D -5, and a broken
		// unit costs 10 more. For example, 100 with C and broken gives 100-10-5-10 = 75. The
		// result is clamped to 0-120.
		Fatigue += -10;
		switch( result ){
		case RESULT.S: Fatigue += +3; break;
		case RESULT.A: Fatigue += +1; break;
		case RESULT.B: break;
		case RESULT.C: Fatigue += -5; break;
		case RESULT.D: Fatigue += -5; break;
		}
		if( isBroken ){
			Fatigue += -10;
		}
		
		if( Fatigue > 120 ){
			Fatigue = 120;
		}else
		if( Fatigue < 0 ){
			Fatigue = 0;
		}
	}


	public void FatigueStrategyEndLocal( )
	{
		// A flat cost of 10, clamped to 0-120.
		Fatigue += -10;
		
		if( Fatigue > 120 ){
			Fatigue = 120;
		}else
		if( Fatigue < 0 ){
			Fatigue = 0;
		}
	}
	public void FatigueCookLocal( )
	{
		// Adds 15, clamped at 120; for example, 110 becomes 125, then 120.
		Fatigue += +15;
		
		if( Fatigue > 120 ){
			Fatigue = 120;
		}else
		if( Fatigue < 0 ){
			Fatigue = 0;
		}
	}
	public void FatigueAutoRecovery( )
	{
		// Moves fatigue one step toward 100 from either side; the clamp only affects values
		// already outside 0-120.
		if( Fatigue > 100 ){
			Fatigue -= 1;
		}else
		if( Fatigue < 100 ){
			Fatigue += 1;
		}

		if( Fatigue > 120 ){ Fatigue = 120;
		}else
		if( Fatigue < 0 ){   Fatigue = 0;
		}
	}

}


/// <summary>
/// One owned item stack: item ID, stored count, new-flag and a got flag, with binary load/save.
/// </summary>
public class HoldItem
{
	/// <summary> 所持数 </summary>
	private int count;

	public HoldItem()
	{
		IID = String.Empty;
		Count = 0;
		NewState = UserData.NEW_FLAG.NEW;
		Get = false;
	}
	public HoldItem( string iid, int count = 0 )
	{
		IID = iid;
		Count = count;
		NewState = UserData.NEW_FLAG.NEW;
		Get = false;
	}

	/// <summary> アイテムID</summary>
	public string IID { get; private set; }

	/// <summary>
	/// For display only: counts above 9999 show as 9999, while Count keeps the real value.
	/// </summary>
	public int DispCount{ get{ return count > 9999 ? 9999 : count; } }
	public int Count	   { get { return count; } set{ count = value; } }
	public UserData.NEW_FLAG NewState { get; set; }
	public bool Get		{ get; set; }
	public bool IsNew	{ get { return NewState != UserData.NEW_FLAG.NONE; } }

	public static HoldItem LoadVer0001( BinaryReader reader )
	{
		// Constructor arguments are evaluated left to right (IID, then count) before the
		// initializer reads NewState and Get, matching SaveVer0001's order.
		var ret = new HoldItem( reader.GetString(), reader.GetInt() ){
			NewState = (UserData.NEW_FLAG)reader.GetInt(),
			Get = (reader.GetInt() == 1)
		};
		return ret;
	}
	public static void SaveVer0001(HoldItem item, BinaryBuilder writer)
	{
		// A null item is written as an empty IID with count 0, keeping the four-value layout.
		if( item == null ){
			item = new HoldItem();
		}
		writer.Add( item.IID );
		writer.Add( item.Count );
		writer.Add( (int)item.NewState );
		writer.Add( (item.Get ? 1 : 0) );
	}


}
