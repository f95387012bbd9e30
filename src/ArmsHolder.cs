using System;
using System.Collections.Generic;
using System.Linq;
using DATA = BaseAPI.DATA;

/// <summary>
/// 所持武器
/// </summary>
public class HoldArms {
	private enum SERVER_READ_STATE {
		NONE,			// なにもなし
		LIST,			// リスト情報のみ
		ALL,			// 詳細情報も含む
	}

	private SERVER_READ_STATE mState;

	/// <summary>
	/// DataUniqueID
	/// </summary>
	public int		DUID { get; private set; }
	/// <summary>
	/// ArmID
	/// </summary>
	public string	AID { get; private set; }
	/// <summary>
	///	バージョン
	/// </summary>
	public int		Version { get; set; }
	/// <summary>
	/// ロック
	/// </summary>
	public bool		Lock { get; set; }
	/// <summary>
	/// 軍4桁
	/// </summary>
	public int Army { get; set; }
	/// <summary>
	/// NewState
	/// </summary>
	public UserData.NEW_FLAG NewState { get; set; }
	/// <summary>
	/// New
	/// </summary>
	public bool IsNew { get {return NewState != UserData.NEW_FLAG.NONE;} }

	public ArmsSkills mArmsSkills;

	public Dictionary<string, Func<int>> DicStatus;


	/// <summary>
	/// Copy constructor. Rebuilds DicStatus so its lambdas read this instance, not the source;
	/// Recharge and mArmsSkills are not copied.
	/// </summary>
	public HoldArms(HoldArms _arm)
	{
		DUID = _arm.DUID;
		AID = _arm.AID;
		Version = _arm.Version;
		Lock = _arm.Lock;
		Army = _arm.Army;
		TeamNo = _arm.TeamNo;
		TeamPos = _arm.TeamPos;
		EquipPos = _arm.EquipPos;

		DicStatus = new Dictionary<string,Func<int>>()
		{
			{"Hit" ,			()=>{ return this.Hit; }},
			{"Power" ,			()=>{ return this.Power; }},
			{"Bullets" ,		()=>{ return this.Bullets; }},
			{"Delay" ,			()=>{ return this.Delay; }},
			{"Knockback" ,		()=>{ return this.KnockBack; }},
			{"Range" ,			()=>{ return this.RangeMax; }},
			{"Critical" ,		()=>{ return this.RangeCrt; }},
			{"ExplosionScale" ,	()=>{ return this.ExplosionScale; }},
			{"FireAngle" ,		()=>{ return this.FireAngle; }},
			{"BulletSpeed" ,	()=>{ return this.BulletSpeed; }},
			{"Homing" ,			()=>{ return this.Homing; }},
		};

		mState = _arm.mState;
		NewState = _arm.NewState;
	}


	/// <summary>
	/// デフォルトコンストラクタ
	/// </summary>
	public HoldArms() {
		Init();
	}

	/// <summary>
	/// ArmID指定コンストラクタ
	/// </summary>
	/// <param name="aid">Aid.</param>
	public HoldArms(string aid) : this() { AID = aid; }

	/// <summary>
	/// DataUniqueID, ArmID指定コンストラクタ
	/// </summary>
	/// <param name="duid">Duid.</param>
	/// <param name="aid">Aid.</param>
	public HoldArms(int duid, string aid) : this(aid) { DUID = duid; }



	/// <summary>
	/// 名前
	/// </summary>
	public virtual string Name
	{
		get
		{
			return GetVersionName(AID, Version);
		}
	}
	/// <summary>
	/// ロボットタイプ
	/// </summary>
	public virtual int RobotType
	{
		get{ return OriginData.Arms[AID].RobotType; }
	}
	/// <summary>
	/// 攻撃タイプ
	/// </summary>
	public virtual ATTACK_TYPE AttackType
	{
		get{ return OriginData.Arms[AID].Attack_type; }
	}
	/// <summary>
	/// 属性
	/// </summary>
	public virtual ELEMENT_TYPE Element
	{
		get { return OriginData.Arms[AID].Element; }
	}
	/// <summary>
	/// 消費資源
	/// </summary>
	public virtual RESOURCE_TYPE ResourceType
	{
		get{ return OriginData.Arms[AID].ResourceType; }
	}
	/// <summary>
	/// 消費量
	/// </summary>
	public virtual int ResourceUse
	{
		get { return OriginData.Arms[AID].ResourceUse; }
	}
	/// <summary>
	/// ヒット
	/// </summary>
	public virtual int Hit
	{
		get{ return OriginData.Arms[AID].Hit; }
	}
	/// <summary>
	/// 攻撃力
	/// </summary>
	public virtual int Power
	{
		get{ return GameCalc.GetArmsPower_VersionRate(OriginData.Arms[AID], Version); }
	}
	/// <summary>
	/// 発射数
	/// </summary>
	public virtual int Bullets
	{
		get{ return OriginData.Arms[AID].Bullets; }
	}
	/// <summary>
	/// 冷却時間
	/// </summary>
	public virtual int Delay
	{
		get{ return OriginData.Arms[AID].Delay; }
	}
	/// <summary>
	/// 射程最小
	/// </summary>
	public virtual int RangeMin
	{
		get{ return OriginData.Arms[AID].Range_min; }
	}
	/// <summary>
	/// 射程最大
	/// </summary>
	public virtual int RangeMax
	{
		get{ return OriginData.Arms[AID].Range_max; }
	}
	/// <summary>
	/// クリティカル補正
	/// </summary>
	public virtual int RangeCrt
	{
		get{ return OriginData.Arms[AID].Range_crt; }
	}
	/// <summary>
	/// 爆発の大きさ
	/// </summary>
	public virtual int ExplosionScale
	{
		get{ return OriginData.Arms[AID].ExplosionScale; }
	}
	/// <summary>
	/// 弾の速さ
	/// </summary>
	public virtual int BulletSpeed
	{
		get{ return OriginData.Arms[AID].BulletSpd; }
	}
	/// <summary>
	/// ホーミング角
	/// </summary>
	public virtual int Homing
	{
		get{ return OriginData.Arms[AID].Homing; }
	}
	/// <summary>
	/// 武器エフェクト
	/// </summary>
	public virtual string ArmsEffect
	{
		get{ return OriginData.Arms[AID].ArmsEffect; }
	}
	/// <summary>
	/// 攻撃モーション
	/// </summary>
	public virtual string AttackMotion
	{
		get{ return OriginData.Arms[AID].AttackMotion; }
	}
	/// <summary>
	/// 撃ち出し方
	/// </summary>
	public virtual int KnockBack
	{
		get { return OriginData.Arms[AID].Knockback; }
	}
	/// <summary>
	/// 攻撃の角度
	/// </summary>
	public virtual int FireAngle
	{
		get{ return OriginData.Arms[AID].FireAngle; }
	}
	/// <summary>
	/// 製造会社
	/// </summary>
	public virtual GG_MAKER Maker
	{
		get{ return OriginData.Arms[AID].Maker; }
	}
	/// <summary>
	/// ランク
	/// </summary>
	public virtual int Rank
	{
		get{ return OriginData.Arms[AID].Rank; }
	}
	/// <summary>
	/// ランク最大
	/// </summary>
	public virtual int RankMax
	{
		get{ return OriginData.Arms[AID].RankMax; }
	}
	/// <summary>
	/// バージョンマックス
	/// </summary>
	public virtual int VersionMax
	{
		get{ return OriginData.Arms[AID].VersionMax; }
	}
	/// <summary>
	/// エフェクトアクション
	/// </summary>
	public virtual string EffectAction
	{
		get{ return OriginData.ArmEffects[ArmsEffect].EffectAction; }
	}
	/// <summary>
	/// エフェクトアクションデータ
	/// </summary>
	public virtual DataArmsEffectAction EffectActionData
	{
		get{ return OriginData.ArmsEffectAction[EffectAction]; }
	}
	/// <summary>
	/// スキル
	/// </summary>
	public virtual string[] Skill
	{
		get{ return OriginData.Arms[AID].Skill; }
	}
	/// <summary>
	/// スキル効果
	/// </summary>
	public virtual int[] SkillOpt
	{
		get{ return OriginData.Arms[AID].SkillOpt; }
	}
	/// <summary>
	/// 特技
	/// </summary>
	public virtual string System
	{
		get{ return OriginData.Arms[AID].System; }
	}

	/// <summary>
	/// リチャージ値
	/// </summary>
	public float Recharge{ get;set;}

	/// <summary>
	///	編成番号
	/// </summary>
	public int TeamNo{ get; private set; }

	/// <summary>
	///	編成先位置
	/// </summary>
	public int TeamPos{ get; private set; }

	/// <summary>
	///	装備先番号
	/// </summary>
	public int EquipPos{ get; private set; }

	/// <summary>
	/// 編成中かどうか
	/// </summary>
	public bool IsTeam { get{ return (this.TeamNo != -1 && this.TeamPos != -1 && this.EquipPos != -1); } }

	/// <summary>
	/// 編成中リーダーかどうか
	/// </summary>
	public bool IsTeamLeader { get { return (this.TeamNo == 0 && this.TeamPos == 0 && this.EquipPos != -1); } }

	/// <summary>
	/// メイン装備可能かどうか
	/// </summary>
	public bool IsEquipMain {
		get { return (OriginData.Arms[this.AID].WeaponType == WEAPON_TYPE.MAIN || OriginData.Arms[this.AID].WeaponType == WEAPON_TYPE.DOUBLE); }
	}

	/// <summary>
	/// サブ装備可能かどうか
	/// </summary>
	public bool IsEquipSub {
		get { return (OriginData.Arms[this.AID].WeaponType == WEAPON_TYPE.SUB || OriginData.Arms[this.AID].WeaponType == WEAPON_TYPE.DOUBLE); }
	}

	/// <summary>
	/// 模擬戦パーティかどうか
	/// </summary>
	public bool IsProbe{ get{ return (this.IsTeam && UserData.Teams[TeamNo].IsProbe); } }

	/// <summary>
	/// 昇級素材
	/// </summary>
	public ArmsRecipeData.ArmsRecipe RankUpRecipe
	{
		// Finds the first enabled recipe whose weapon has this AID as its base; returns null when
		// none exists.
		get
		{
			ArmsRecipeData.ArmsRecipe recipe = null;
			string[] keys = OriginData.Arms.GetKeys();
			for(int i = 0 ; i < keys.Length ; i++){
				if(UserData.ArmsRecipe[keys[i]].Enable == true){
					if(OriginData.Arms[keys[i]].BaseWeapon == this.AID){
						recipe = UserData.ArmsRecipe[keys[i]];
						break;
					}
				}
			}
			return recipe;
		}
	}

	/// <summary>
	/// バージョンアップ可能かどうか
	/// </summary>
	public bool CanVersionUp
	{
		// Probe-team weapons and weapons at VersionMax cannot be upgraded. The recipe is picked by
		// Version-1, so version 1 uses the first entry.
		get
		{
			if(IsProbe == true){ return false; }
			if(Version == VersionMax){ return false; }

			DataArmsRecipe recipe = OriginData.ArmsRecipes[OriginData.Arms[this.AID].VersionUpRecipe[this.Version-1]];

			if(UserData.Root.Credit < recipe.Credit){ return false; }

			// Blank or "NONE" material slots are skipped; any other material must be held in at
			// least the listed quantity.
			for(int index=0; index<recipe.Materials.Length; index++){
				if(string.IsNullOrEmpty(recipe.Materials[index]) == false && recipe.Materials[index] != "NONE"){
					HoldMaterial hold = UserData.Materials.FindSameMaterial(recipe.Materials[index]);
					if(hold == null || hold.Count < recipe.Quantitys[index]){
						return false;
					}
				}
			}

			return true;
		}
	}

	/// <summary>
	/// ランクアップ可能かどうか
	/// </summary>
	/// <returns></returns>
	public bool CanRankUp
	{
		// Rank-up needs the weapon at VersionMax plus an enabled target weapon built from this
		// one, then the same credit and material checks as a version-up.
		get
		{
			if(IsProbe == true){ return false; }
			if(Version != VersionMax){ return false; }

			string aid = null;
			string[] keys = OriginData.Arms.GetKeys();
			for(int i = 0 ; i < keys.Length ; i++){
				if(UserData.ArmsRecipe[keys[i]].Enable == true){
					if(OriginData.Arms[keys[i]].BaseWeapon == this.AID){
						aid = keys[i];
						break;
					}
				}
			}

			if(string.IsNullOrEmpty(aid) == true){ return false; }

			DataArmsRecipe recipe = OriginData.ArmsRecipes[OriginData.Arms[this.AID].RankUpRecipe];

			if(UserData.Root.Credit < recipe.Credit){ return false; }

			for(int index=0; index<recipe.Materials.Length; index++){
				if(string.IsNullOrEmpty(recipe.Materials[index]) == false && recipe.Materials[index] != "NONE"){
					HoldMaterial hold = UserData.Materials.FindSameMaterial(recipe.Materials[index]);
					if(hold == null || hold.Count < recipe.Quantitys[index]){
						return false;
					}
				}
			}

			return true;
		}
	}


	/// <summary>
	/// 内容が全て取得済みかどうか
	/// </summary>
	public bool IsReadAll{ get {return mState == SERVER_READ_STATE.ALL;} }


	/// <summary>
	/// Defaults: -1 team fields mean not in a team, and a new weapon starts with NewState NEW and
	/// read state NONE.
	/// </summary>
	private void Init() {
		DUID			= -1;
		AID				= "NONE";
		Version			= 1;
		Lock			= false;
		Army			= 0;
		TeamNo			= -1;
		TeamPos			= -1;
		EquipPos		= -1;
	
		// Maps status names to getters; the virtual properties let HoldArmsSp overrides show
		// through. "Range" reads RangeMax and "Critical" reads RangeCrt.
		DicStatus = new Dictionary<string, Func<int>>()
		{
			{"Hit" ,			()=>{ return this.Hit; }},
			{"Power" ,			()=>{ return this.Power; }},
			{"Bullets" ,		()=>{ return this.Bullets; }},
			{"Delay" ,			()=>{ return this.Delay; }},
			{"Knockback" ,		()=>{ return this.KnockBack; }},
			{"Range" ,			()=>{ return this.RangeMax; }},
			{"Critical" ,		()=>{ return this.RangeCrt; }},
			{"ExplosionScale" ,	()=>{ return this.ExplosionScale; }},
			{"FireAngle" ,		()=>{ return this.FireAngle; }},
			{"BulletSpeed" ,	()=>{ return this.BulletSpeed; }},
			{"Homing" ,			()=>{ return this.Homing; }},
		};

		mState      = SERVER_READ_STATE.NONE;
		NewState = UserData.NEW_FLAG.NEW;
	}


	// ここから クラスメソッド

	/// <summary>
	/// データ情報読み込み
	/// </summary>
	/// <param name="reader">Reader.</param>
	public static HoldArms LoadVer0001(Garrimex.BinaryReader reader) {
		// Field order must match SaveVer0001 exactly: DUID, AID, Version, Lock as 0/1, Army,
		// NewState. Team fields and read state are not stored, so they load as defaults.
		HoldArms arms = new HoldArms()
		{
			DUID = reader.GetInt(),
			AID = reader.GetString(),
			Version = reader.GetInt(),
			Lock = (reader.GetInt() == 1) ? true : false,
			Army = reader.GetInt(),
			NewState = (UserData.NEW_FLAG)reader.GetInt()
		};
		return arms;
	}

	/// <summary>
	/// データ情報書き込み
	/// </summary>
	/// <param name="arms">Arms.</param>
	/// <param name="writer">Writer.</param>
	public static void SaveVer0001(HoldArms arms, Garrimex.BinaryBuilder writer) {
		// A null weapon is written with default values so the stream layout stays fixed.
		if(arms == null) arms = new HoldArms();
		writer.Add(arms.DUID);
		writer.Add(arms.AID);
		writer.Add(arms.Version);
		writer.Add((arms.Lock == true) ? 1 : 0);
		writer.Add(arms.Army);
		writer.Add((int)arms.NewState);
	}

	/// <summary>
	/// 情報クリア
	/// </summary>
	public void Clear() {

	}

	/// <summary>
	/// 編成情報設定
	/// </summary>
	public void TeamSet(int no, int pos, int eno) { TeamNo = no; TeamPos = pos; EquipPos = eno; }

	/// <summary>
	/// 編成情報解除
	/// </summary>
	public void TeamDel() { TeamNo = -1; TeamPos = -1; EquipPos = -1; }

	// ここから サーバ通信

	/// <summary>
	/// サーバから詳細情報の取得
	/// </summary>
	public void SetServerData(LitJson.JsonData data) {
		// Read state only goes up, NONE to LIST to ALL, so a later list update cannot lower a
		// weapon already read in full.
		if(mState < SERVER_READ_STATE.ALL) mState = SERVER_READ_STATE.ALL;

		DUID			= BaseAPI.getInt(data, DATA.ID);
		AID				= BaseAPI.getString(data, DATA.TYPE);
		Version			= BaseAPI.getInt(data, DATA.ARMS_VERSION);
	}

	/// <summary>
	/// サーバからリスト情報の取得
	/// </summary>
	/// <param name="duid">Duid.</param>
	/// <param name="aid">Aid.</param>
	public void SetListData(int duid, string aid) {
		// Raises the state to LIST only if it is below LIST, so ALL is kept.
		if(mState < SERVER_READ_STATE.LIST) mState = SERVER_READ_STATE.LIST;
		DUID = duid;
		AID = aid;
	}

	// ここから アクセスメソッド

	/// <summary>
	/// 射程内かどうか
	/// </summary>
	/// <returns></returns>
	public bool EffectiveRange(float range, int add_range) {
		// The range is converted to real units before comparing. add_range widens both ends: min
		// 2, max 5, add 1 accepts 1 to 6.
		range = GameCalc.VirtualToReal(range);
		int min = RangeMin - add_range;
		int max = RangeMax + add_range;
		return min <= range && range <= max;
	}

	/// <summary>
	/// 射程クリティカル内検査
	/// </summary>
	/// <returns><c>true</c>, if critical range was checked, <c>false</c> otherwise.</returns>
	/// <param name="range">Range.</param>
	/// <param name="add_range">Add range.</param>
	public bool CheckCriticalRange(float range, int add_range) {
		range = GameCalc.VirtualToReal(range);
		int min, max;
		// Same widening as EffectiveRange, applied to the critical band from GameCalc.
		GameCalc.GetCriticalRange(this, out min, out max);
		min -= add_range;
		max += add_range;
		return min <= range && range <= max;
	}

	/// <summary>
	/// 編成可能かどうか
	/// </summary>
	/// <param name="type">Robot Type</param>
	/// <returns></returns>
	public bool EquipCheck(ROBOT_TYPE type) {
		// RobotType is a bitmask with one bit per ROBOT_TYPE. Type 2 tests bit 4, so a mask of 5
		// (bits 1 and 4) accepts it.
		int equip = (1 << (int)type);
		return (RobotType & equip) > 0;
	}

	// ここから クラス関数

	/// <summary>
	/// 庫名+バージョンでフルネーム取得
	/// </summary>
	/// <returns>The arms full name.</returns>
	/// <param name="_aid">Aid.</param>
	/// <param name="_version">Version.</param>
	public static string GetVersionName(string _aid, int _version) {
		// The version label comes from a per-maker table and is inserted into the colour format
		// string from ArmsVersionLabelColor.
		string name = OriginData.Arms[_aid].Name;
		int versionmax = OriginData.Arms[_aid].VersionMax;
		string vercolor = OriginData.ArmsVersionLabelColor(_version, versionmax);
		GG_MAKER maker = OriginData.Arms[_aid].Maker;
		string vername = OriginData.ArmsVersionLabel[maker][_version].Invoke();
		return name + string.Format(vercolor, vername);
	}
}

/// <summary>
/// 所持のスペシャル武器
/// </summary>
public class HoldArmsSp : HoldArms
{
	HoldGirl Girl;


	/// <summary>
	/// Takes AID from the girl's SpArms; robot type and rank come from the girl instead of the
	/// weapon table.
	/// </summary>
	public HoldArmsSp(HoldGirl girl) : base(girl.SpArms){
		Girl = girl;
	}


	public override int RobotType
	{
		get{ return (int)Girl.RobotType; }
	}


	public override int Hit
	{
		get{ return OriginData.StarWeapons[AID].Hit; }
	}


	public override int Power
	{
		get{ return OriginData.StarWeapons[AID].Power; }
	}


	public override int Bullets
	{
		get{ return 1; }
	}


	public override int Rank
	{
		get{ return Girl.Rank; }
	}


	public override int RankMax
	{
		get{ return 8; }
	}


	/// <summary>
	/// 名前
	/// </summary>
	public override string Name
	{
		get { return OriginData.StarWeapons[AID].Name; }
	}


	/// <summary>
	/// 攻撃タイプ
	/// </summary>
	public override ATTACK_TYPE AttackType
	{
		get{ return OriginData.StarWeapons[AID].AttackType; }
	}


	public override ELEMENT_TYPE Element
	{
		get{ return OriginData.StarWeapons[AID].Element; }
	}


	public override int[] SkillOpt
	{
		get{ return OriginData.StarWeapons[AID].SkillOpt; }
	}
	
	
	public override string[] Skill
	{
		get{ return OriginData.StarWeapons[AID].Skill; }
	}


	/// <summary>
	/// 消費量
	/// </summary>
	public override int ResourceUse
	{
		get { return 0; }
	}


	/// <summary>
	/// 冷却時間
	/// </summary>
	public override int Delay
	{
		get{ return 0; }
	}


	/// <summary>
	/// 射程最小
	/// </summary>
	public override int RangeMin
	{
		get { return 0; }
	}


	/// <summary>
	/// 射程最大
	/// </summary>
	public override int RangeMax
	{
		get { return 0; }
	}


	/// <summary>
	/// クリティカル補正
	/// </summary>
	public override int RangeCrt
	{
		get {return 0;}
	}


	/// <summary>
	/// 爆発の大きさ
	/// </summary>
	public override int ExplosionScale
	{
		get {return 0;}
	}


	/// <summary>
	/// 弾の速さ
	/// </summary>
	public override int BulletSpeed
	{
		get {return 0;}
	}


	/// <summary>
	/// ホーミング角
	/// </summary>
	public override int Homing
	{
		get {return 0;}
	}


	/// <summary>
	/// 撃ち出し方
	/// </summary>
	public override int KnockBack
	{
		get { return 0; }
	}


	/// <summary>
	/// 攻撃の角度
	/// </summary>
	public override int FireAngle
	{
		get{ return 0; }
	}


	/// <summary>
	/// 武器エフェクト
	/// </summary>
	public override string ArmsEffect
	{
		// Stays null, so the base EffectAction and EffectActionData lookups must not be used for
		// this type.
		get{ return null; }
	}


	/// <summary>
	/// 消費資源
	/// </summary>
	public override RESOURCE_TYPE ResourceType
	{
		get { return RESOURCE_TYPE.GRAVITON; }
	}


	/// <summary>
	/// 製造会社
	/// </summary>
	public override GG_MAKER Maker
	{
		get{ return GG_MAKER.ZEUS; }
	}


	/// <summary>
	/// エフェクトアクション
	/// </summary>
	public override string EffectAction
	{
		get{ return null; }
	}
}
