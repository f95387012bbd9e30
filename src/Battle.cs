/*
 * Runs one battle scene and gives other code static access to it through Instance. The caller must
 * call SetParam before Start, because InitParam reads the InterruptionData built there. Start then
 * calls InitParam, CreateUnit and Load in that order. Most static accessors forward to Instance
 * without a null check; IsVRBattle, Gimmick, BattleObject and AreaID fall back when no battle
 * exists. InterruptionData turns mid-battle state into bytes and back, and a loaded snapshot
 * shortens the limit time and restores SP values. CalcResult fills static result fields that
 * outlive the object, and OnDestroy releases shared systems and clears Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Battle : MonoBehaviour
{
    /// <summary>
    /// Sequence states held in m_State and read or written through the static State property.
    /// </summary>
    public enum STATE
    {
        NONE,       //処理無し.
        
        INIT,       //初期化.
        WARPEND,    //ワープ終了.
        FIN,        //終了.
        
        EV_START,   //バトル前イベント.
        
        START,      //バトル開始.
        BATTLE,     //バトル中.
        
        LINK_TRANS, //リンクチェンジ.
        LINK_SELECT,//リンクチェンジ選択中.
        
        TIME_EXTENSION, //延長シーケンス.
        
        BATTLE_END, //バトル終了.
        EV_END,     //バトル後イベント.
        
        QUIT,       //ミッション破棄.
    }
    /// <summary>
    /// Main and sub weapon hit totals for one girl, as gathered into HitCounter by CalcResult.
    /// </summary>
    public struct HitCount
    {
        public int MainHit;
        public int SubHit;

        public HitCount(int main,int sub)
        {
            this.MainHit = main;
            this.SubHit = sub;
        }
    }
    /// <summary>
    /// Width of one grid cell in map units. CreateUnit multiplies it by the first distance plus
    /// one, so a MOVE_TYPE value of 2 puts the enemy at 11 * 3 = 33, plus m_Offset.
    /// </summary>
    public const float MASU1 = 11; // マス１の設定.

    /// <summary>
    /// Limit for a fresh battle; InitParam uses EXTENSION_TIME instead when interruption data was
    /// loaded.
    /// </summary>
    private const float MAX_TIME = 90.0f;
    protected const float EXTENSION_TIME = 15;
    
    
    /// <summary>
    /// Set in Awake and cleared at the end of OnDestroy; every static forwarder dereferences it.
    /// </summary>
    public static Battle Instance { get; private set; }

    public static bool IsSkipMode;

    /// <summary>
    /// Static so it stays readable outside the battle object; set by SetParam and read by
    /// InitParam, CreateUnit, Load, CalcResult and InterruptionData.Save.
    /// </summary>
    public static bool IsBoss = false;
    public static string Bg; // ミッションの背景.
    /// <summary>
    /// User and Enemy must be assigned before Start: CreateUnit builds both teams from them, and
    /// InitParam reads Enemy.Unit[0] when IsBoss is set.
    /// </summary>
    public static TeamData User;
    public static TeamData Enemy;

    public static DateTime BattleStartTime;
    
    /// <summary>
    /// Saved snapshot bytes. SetParam passes them by ref, and InterruptionData.Load sets this to
    /// null once read, so one snapshot is consumed by one battle; OnDestroy also clears it.
    /// </summary>
    public static byte[] TimeExtensionData;
    
    private string m_MissionID;
    protected string m_Gimmick; // ギミック名.
    protected string m_BattleObject;//パーツイベント.
    private string m_EnemyAI;
    
    protected MOVE_TYPE m_FirstDistance;
    
    protected bool m_bMapBoss { get; private set; }

    protected System.Action OnBattleEnd;

    /// <summary>
    /// Result fields are reset in InitParam and filled by CalcResult; being static, they can still
    /// be read after the battle object is destroyed.
    /// </summary>
    public static int ResultGauge;
    public static RESULT ResultEval;
    public static HoldGirl MVPGirl;
    /// <summary>
    /// Six slots, one per boss core in core order, each holding "NONE" unless that core was
    /// destroyed.
    /// </summary>
    public static string[] DestroyBossParts; // ボスが落としたパーツ.

    public static Dictionary<HoldGirl, HitCount> HitCounter;

    protected EventCutin m_EventCutin { get; private set; }

    /// <summary>
    /// Toggled by GameStart/GameEnd and by DispStart/DispEnd.
    /// </summary>
    public bool m_bGame { get; private  set; }
    public bool m_bDisp { get; private set; }

    protected float m_LimitTime { get; private set; }

    protected BattleCamera m_BattleCamera;

    private SpaceMap m_SpaceMap;
    private GirlsConsole m_GirlsConsole;

    /// <summary>
    /// Zero unless IsBoss; otherwise the boss robot's offset in virtual units, which pushes the
    /// enemy start X further right.
    /// </summary>
    private float m_Offset;//フォーメーションずらす分.
    /// <summary>
    /// Null when the mission ID is null or empty.
    /// </summary>
    private string m_AreaID;

    public static BattleCamera battleCamera { get { return Instance.m_BattleCamera; } }

    private Vector3 m_WorldUp = Vector3.up;

    protected STATE m_State;

    public enum SPEED { LOW, HIGH, STOP, }

    /// <summary>
    /// Forwards to the abstract GameSpeed_, so each subclass decides how speed is stored and
    /// applied.
    /// </summary>
    public static SPEED GameSpeed
    {
        get
        {
            return Instance.GameSpeed_;
        }
        set
        {
            Instance.GameSpeed_ = value;
        }
    }

    /// <summary>
    /// Every hit feeds both gauges from the same arms, weapon type and range flag. The attacking
    /// side gains the attack value and the other side gains the defence value. For example, an ally
    /// hit adds attack to m_AllySpAI and defence to m_EnemySpAI. Any force other than ALLY is
    /// treated as the enemy side.
    /// </summary>
    public static void AddSpGauge(GirlsUnit attacker,HoldArms arms,WEAPON_TYPE weapon_type,bool bRange)
    {
        if(attacker.Force == FORCE.ALLY) {
            Instance.m_AllySpAI.Gauge += GameCalc.GetAttackSpGaugeValue(arms,weapon_type,bRange);
            Instance.m_EnemySpAI.Gauge += GameCalc.GetDefenceSpGaugeValue(arms,weapon_type,bRange);
        } else {
            Instance.m_AllySpAI.Gauge += GameCalc.GetDefenceSpGaugeValue(arms,weapon_type,bRange);
            Instance.m_EnemySpAI.Gauge += GameCalc.GetAttackSpGaugeValue(arms,weapon_type,bRange);
        }
    }

    protected abstract Type SpaceMapType { get; }
    protected abstract Type GirlsConsoleType { get; }

    protected abstract bool IsAutoMainArms();

    /// <summary>
    /// Returns null for any force other than ALLY or ENEMY.
    /// </summary>
    public static EnemyHate GetHateAI(FORCE force)
    {
        if(force == FORCE.ALLY) {
            return Instance.m_AllyHate;
        } else if(force == FORCE.ENEMY) {
            return Instance.m_EnemyHate;
        }
        return null;
    }

    public static bool IsVRBattle
    {
        get
        {
            // Checks for null first, so this is false when no battle exists instead of
            // dereferencing null.
            return Instance != null && Instance is VRBattle;
        }
    }

    public static bool IsMainMode{get{return Instance.IsMainMode_;}}
    public static bool IsTimeEnd{ get { return Instance.mBattleJudge.IsEnd; }}

    public static Vector3 WorldUp
    {
        get
        {
            return Instance.m_WorldUp;
        }
        set
        {
            Instance.m_WorldUp = value;
        }
    }

    /// <summary>
    /// Forwards to the virtual PlaySubArmsDead_, which does nothing in this base class.
    /// </summary>
    public static void PlaySubArmsDead(SpaceMap_Unit deadunit)
    {
        Instance.PlaySubArmsDead_(deadunit);
    }

    /// <summary>
    /// Registers the singleton before any Start runs. The camera search includes inactive children.
    /// </summary>
    protected virtual void Awake()
    {
        Instance = this;

        m_BattleCamera = GetComponentInChildren<BattleCamera>(true);
    }

    public static STATE State { get { return Instance.m_State; } set { Instance.m_State = value; } }

    public static float Offset { get { return Instance.m_Offset; } }
    /// <summary>
    /// Returns an empty string when no battle exists. During a battle, AreaID can still be null if
    /// the mission ID was empty.
    /// </summary>
    public static string Gimmick { get { return Instance != null ? Instance.m_Gimmick : string.Empty; } }//ギミック名.
    public static string BattleObject { get { return Instance != null ? Instance.m_BattleObject : string.Empty; } }//パーツイベント.
    public static string AreaID { get { return Instance != null ? Instance.m_AreaID : string.Empty; } }

    /// <summary>
    /// Order matters here. CreateUnit uses m_Offset and the interruption data prepared by
    /// InitParam, and Load calls into the SpaceMap and GirlsConsole that InitParam creates.
    /// </summary>
    protected virtual void Start()
    {
        InitParam();
        
        CreateUnit();

        Load();
    }

    protected virtual void OnDestroy()
    {
        // Time.timeScale is global, so it is restored to 1 here to keep a changed battle speed
        // from leaking into later scenes.
        Time.timeScale = 1.0f;
        TimeExtensionData = null;

        // Runs before m_AllySpAI is nulled below, because it reads that gauge.
        CarryOverSpGauge();

        if(m_InterruptionData != null) {
            m_InterruptionData.Dispose();
            m_InterruptionData=null;
        }

        m_AllySpAI = null;
        m_EnemySpAI = null;
        m_AllyHate = null;
        m_EnemyHate = null;

        // Destroys the two child objects that InitParam created.
        Destroy(m_SpaceMap.gameObject);
        Destroy(m_GirlsConsole.gameObject);

        AudioPlayer.Clear(false);
        ResourceManager.Delete();

        Bullet.Delete();

        // UnitEntry and LinkUnits are static lists in GameCalc, so they are emptied here to avoid
        // carrying units into the next battle.
        foreach(var unit in GameCalc.UnitEntry) {
            unit.Delete();
        }
        GameCalc.UnitEntry.Clear();
        GameCalc.LinkUnits.Clear();

        // After a reserve change, the swapped-out unit is no longer in UnitEntry, so it is deleted
        // separately.
        if(m_ReserveUnit != null) {
            m_ReserveUnit.Delete();
            m_ReserveUnit = null;
        }

        // From here on, IsVRBattle and the string accessors return their fallbacks.
        Instance = null;
    }

    /// <summary>
    /// Stores mission settings. Passing TimeExtensionData by ref lets the loader null the static
    /// once it has been consumed. sp_gauge and the remaining SP count of 2 are only defaults,
    /// replaced when saved bytes exist.
    /// </summary>
    public void SetParam(bool is_boss,bool is_mapboss,float sp_gauge,string bg,string mission_id,string gimmick,string battle_object,string enemy_ai,MOVE_TYPE first_distance, EventCutin event_cutin, Action on_battle_end)
    {
        IsBoss = is_boss;
        m_bMapBoss = is_mapboss;
        Bg = bg;
        m_InterruptionData = new InterruptionData(ref TimeExtensionData, sp_gauge);
        m_MissionID = mission_id;
        m_Gimmick = gimmick;
        m_BattleObject = battle_object;//パーツイベント.
        m_EnemyAI = enemy_ai;
        m_FirstDistance = first_distance;
        m_EventCutin = event_cutin;
        OnBattleEnd = on_battle_end;
    }

    /// <summary>
    /// Creates the SpaceMap and GirlsConsole children with identity local transforms, using
    /// component types chosen by the subclass. The `as` cast yields null if a type does not derive
    /// from the expected base.
    /// </summary>
    protected virtual void InitParam()
    {
        GameObject go = new GameObject("SpaceMap");
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_SpaceMap = go.AddComponent(SpaceMapType) as SpaceMap;

        go = new GameObject("GirlsConsole");
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_GirlsConsole = go.AddComponent(GirlsConsoleType) as GirlsConsole;

        // A resumed battle gets 15 instead of 90. The same value seeds the judge timer below.
        m_LimitTime = m_InterruptionData.Enabled ? EXTENSION_TIME : MAX_TIME;

        // For a boss battle, the first enemy robot is cast to HoldRobot_Boss and its real-unit
        // offset is converted to virtual units.
        m_Offset = IsBoss ? GameCalc.RealToVirtual((Enemy.Unit[0].Robot as HoldRobot_Boss).Offset) : 0;
        m_AreaID = string.IsNullOrEmpty(m_MissionID) ? null : Dalrenex.Utility.ToAreaID(m_MissionID);

        m_WorldUp = Vector3.up;
        mBattleJudge.mTime = m_LimitTime;

        // Clears results left over from a previous battle, so stale values are not read.
        ResultGauge=0;
        ResultEval = RESULT.NONE;
        MVPGirl = null;
        DestroyBossParts = null;
        HitCounter = null;

        ResourceManager.Init();

        Bullet.Init();

        GameCalc.EventInit();

        SetItemDropCheck();
    }

    /// <summary>
    /// Builds both teams, drops empty slots, and registers allies first and then enemies in
    /// GameCalc.UnitEntry. Allies start at the origin facing right, and enemies start at the
    /// first-distance X facing left. Each team's first remaining unit is cast to FlagUnit and used
    /// as the other side's target flag, so both teams must keep at least one unit after filtering.
    /// </summary>
    protected void CreateUnit()
    {
        GameCalc.UnitEntry.Clear();

        GirlsUnit[] user_units =GirlsUnit.TeamSetup(User, FORCE.ALLY, false);
        GirlsUnit[] enemy_units=GirlsUnit.TeamSetup(Enemy, FORCE.ENEMY, IsBoss);
        user_units = Array.FindAll(user_units, (GirlsUnit a) => { return a != null; });
        enemy_units = Array.FindAll(enemy_units, (GirlsUnit a) => { return a != null; });
        for(int i = 0; i < user_units.Length; i++) {
            GameCalc.UnitEntry.Add(user_units[i]);
        }
        for(int i = 0; i < enemy_units.Length; i++) {
            GameCalc.UnitEntry.Add(enemy_units[i]);
        }

        //自分はマップ左端(敵のフォーメーションに引っ張られて中央になってることも、なので修正).
        Vector3 testpos = Vector3.zero;
        //敵は初期距離から右端.
        Vector3 testpos2 = new Vector3(MASU1 * ((int)m_FirstDistance + 1) + m_Offset, 0, 0);

        // This runs before formations are computed, so a subclass can replace ally units or move
        // the enemy start through the ref parameters; the base hook does nothing.
        SetInterruptionData(ref user_units, ref testpos2);

        //フォーメーションで方向が変わる可能性があるので最初の位置だけは先に.
        var user_formations = GameCalc.GetFormation(user_units);
        var enemy_formations = GameCalc.GetFormation(enemy_units);

        foreach(var user_unit in user_units) {
            user_unit.BattleReady(testpos, user_formations[user_unit], Vector3.right, (FlagUnit)enemy_units[0]);
        }
        foreach(var enemy_unit in enemy_units) {
            enemy_unit.BattleReady(testpos2, enemy_formations[enemy_unit], Vector3.left,(FlagUnit)user_units[0]);
        }

        // BattleTime is zero for a fresh battle and restored from the snapshot otherwise. Skill
        // amps are computed only after every unit has been placed.
        GGearSkill.BattleTime = m_InterruptionData.m_BattleTime;
        foreach(GirlsUnit unit in GameCalc.UnitEntry) {
            unit.Robot.mGGearSkills.CalcSystemAmp(unit);
            unit.Robot.mGGearSkills.CalcMoonRate();
        }

        // The ally hate AI takes the IsAutoMainArms callback and the battle AI of the first user
        // girl, while the enemy takes the mission AI with no callback.
        m_AllyHate = new EnemyHate(FORCE.ALLY
            , IsAutoMainArms
            , OriginData.Girls[User.Unit[0].Girl.GID].BattleAI);
        m_EnemyHate = new EnemyHate(FORCE.ENEMY, null, m_EnemyAI);

        // The SP AIs are created last, from the two flag units and the saved or initial ally
        // gauge.
        SetSpAI((FlagUnit)user_units[0], (FlagUnit)enemy_units[0], m_InterruptionData.m_SpGauge);
    }

    protected virtual void SetInterruptionData(ref GirlsUnit[] ally_girl, ref Vector3 enemy_pos)
    {

    }

    protected abstract bool IsMainMode_ { get; }

    protected abstract SPEED GameSpeed_ { get; set; }



    protected virtual void Load()
    {
        // Both components must exist, so this runs after InitParam.
        m_SpaceMap.Load();
        m_GirlsConsole.Load(User, Enemy, IsBoss);
    }

    public virtual void DispStart()
    {
        m_bDisp = true;
    }

    public virtual void DispEnd()
    {
        m_bDisp = false;
    }

    public virtual void Disp()
    {
    }

    public virtual void GameStart()
    {
        m_bGame = true;
    }

    public virtual void GameEnd()
    {
        m_bGame = false;
    }

    public virtual void Game()
    {
    }


    /// <summary>
    /// Forwards to the virtual ReserveChange_.
    /// </summary>
    public static void ReserveChange()
    {
        Instance.ReserveChange_();
    }

    /// <summary>
    /// Recomputes the ally formation with the incoming unit included. Only the reserve unit gets a
    /// full BattleReady at the ally flag's position, forward direction and enemy flag. The others
    /// only have their local position reset, with formation (x, y) mapped to (x, 0, y); for
    /// example, (2, -1) becomes (2, 0, -1). An ally flag unit must exist.
    /// </summary>
    private static void BattleReady_Reserve(GirlsUnit reserve_unit)
    {
        var allys = GameCalc.UnitEntry.FindAll((GirlsUnit a) => { return a.Force == FORCE.ALLY; } );
        FlagUnit ally_flag = (FlagUnit)allys.Find((GirlsUnit a) => { return (a.IsFlag); });

        var ally_formations = GameCalc.GetFormation(allys.ToArray());

        foreach(var formation in ally_formations) {
            if(formation.Key == reserve_unit) {
                formation.Key.BattleReady(ally_flag.MapPos, formation.Value, ally_flag.mFormForward,ally_flag.m_EnemyFlag);
            }else{
                formation.Key.LocPos = new Vector3(formation.Value.x, 0, formation.Value.y);
            }
        }
    }

    protected void CreateReserve(GirlsUnit reserve_gUnit)
    {
        //maplist作成.
        SpaceMap_Unit sp_unit = SpaceMap_Unit.Create(reserve_gUnit);
        // Adds the new map unit to the list indexed by the force's enum value.
        m_SpaceMap.m_ForceUnit[(int)reserve_gUnit.Force].Add(sp_unit);
    }

    /// <summary>
    /// Computes MVP, evaluation and gauge, then rebuilds HitCounter from every ally unit plus the
    /// swapped-out unit, if any. The withdraw flag is passed on to GameCalc.CalcResult.
    /// </summary>
    protected void CalcResult(bool withdraw = false)
    {
        MVPGirl = GameCalc.GetMvpGirl(GameCalc.UnitEntry,EnableDeadMVP);

        ResultEval = GameCalc.CalcResult(m_ReserveUnit,m_bMapBoss, mBattleJudge.mTime, withdraw);
        ResultGauge = GameCalc.CalcResultGauge(ResultEval);

        if(HitCounter != null) {
            HitCounter.Clear();
            HitCounter = null;
        }
        HitCounter = new Dictionary<HoldGirl, HitCount>();

        foreach(var unit in GameCalc.UnitEntry) {
            if(unit.Force == FORCE.ALLY) {
                HitCounter.Add(unit.Girl, new HitCount(unit.MainHit,unit.SubHit));
            }
        }
        if(m_ReserveUnit != null) {
            HitCounter.Add(m_ReserveUnit.Girl, new HitCount(m_ReserveUnit.MainHit, m_ReserveUnit.SubHit));
        }

        if(IsBoss) {
            BossUnit boss = (BossUnit)GameCalc.UnitEntry.Find((GirlsUnit a) => { return (a.Force == FORCE.ENEMY) && (a is BossUnit); });
            // If no boss unit is found, all six slots stay "NONE". Otherwise, core i maps to slot
            // i, and a dead core writes its robot's drop.
            DestroyBossParts = new[] { "NONE", "NONE", "NONE", "NONE", "NONE", "NONE" };
            if(boss != null) {
                //コアパーツに落とすアイテム登録.
                int idx = 0;
                foreach(var core in boss.mCoreUnit) {
                    if(core.IsDead) {
                        DestroyBossParts[idx] = OriginData.RobotsBossParts[core.Robot.RID].Drop;
                    }
                    idx++;
                }
            }
        }
    }

    protected virtual void SetSpAI(FlagUnit ally_flag, FlagUnit enemy_flag, float ally_gauge)
    {
        // The enemy side always uses EnemySpAI_Boss, seeded with the saved remaining count, which
        // defaults to 2.
        m_AllySpAI = new AllySpAI(ally_flag, ally_gauge);
        m_EnemySpAI = new EnemySpAI_Boss(enemy_flag, m_EnemyAI, m_InterruptionData.m_SpRemain);
    }

    /// <summary>
    /// Passed to GetMvpGirl; false by default.
    /// </summary>
    protected virtual bool EnableDeadMVP{get{return false;}}
    protected virtual void PlaySubArmsDead_(SpaceMap_Unit deadunit) { }
    protected virtual void OnReserveChange() { }
    /// <summary>
    /// Writes the ally gauge back to the strategy data when it exists, so the gauge carries into
    /// later battles.
    /// </summary>
    protected virtual void CarryOverSpGauge() {
        if(UserData.Strategy != null) {
            UserData.Strategy.SpGauge = m_AllySpAI.Gauge;
        }
    }

    /// <summary>
    /// Installs a static callback on SpaceMap_Unit that captures this battle's console. The
    /// strategy drop data decides the actual item, and a positive result is also shown in the
    /// console. The returned number is used as-is, so zero or less means no drop.
    /// </summary>
    protected virtual void SetItemDropCheck()
    {
        SpaceMap_Unit.ItemDropCheck = (GirlsUnit unit, int item_no) => {
            int actual_item_no = UserData.Strategy.EnemyDropData.CheckDrop(unit.UnitNo, item_no);
            if(actual_item_no > 0) {
                m_GirlsConsole.SetItemDrop(actual_item_no);
            }
            return actual_item_no;
        };
    }

    /// <summary>
    /// Does nothing unless the strategy reports a change. Otherwise it records the dead slot for
    /// Save and replaces the dead ally in UnitEntry, in place, with a unit built from the reserve
    /// team data. The dead unit is kept in m_ReserveUnit. It then re-forms the allies, recalculates
    /// skills and enemy hate, removes the dead unit's map entry, and lets the subclass load the new
    /// unit.
    /// </summary>
    protected virtual void ReserveChange_()
    {
        int deadUnitNo;
        TeamUnit reserve_tUnit;
        TeamUnit dead_tUnit;
        GirlsUnit deadUnit = null;

        if(UserData.Strategy.CheckReserveChange(out deadUnitNo, out reserve_tUnit, out dead_tUnit)) {
            OnReserveChange();
            m_InterruptionData.m_DeadUnitNo = deadUnitNo;

            //スタメンのみ減らす.
            UserData.Strategy.ReserveChange(deadUnitNo, reserve_tUnit);

            GirlsUnit deadGunit = null;

            // Only allies are checked, and the loop stops at the first unit with the dead slot
            // number.
            for(int i = 0;i < GameCalc.UnitEntry.Count; i++) {
                if(GameCalc.UnitEntry[i].Force != FORCE.ALLY) continue;

                //作戦室のデータから再構築.
                if(GameCalc.UnitEntry[i].UnitNo == deadUnitNo) {
                    deadGunit = GameCalc.UnitEntry[i];
                    GameCalc.UnitEntry[i] = GirlsUnit.ReserveSetup(deadUnitNo, reserve_tUnit, SpaceMap.GetFlagUnit(FORCE.ALLY).GUnit);
                    deadUnit = GameCalc.UnitEntry[i];
                    m_ReserveUnit = deadGunit;
                    break;
                }
            }

            BattleReady_Reserve(deadUnit);

            foreach(GirlsUnit unit in GameCalc.UnitEntry) {
                unit.Robot.mGGearSkills.CalcSystemAmp(unit);
                unit.Robot.mGGearSkills.CalcMoonRate();
            }

            m_EnemyHate.RecalcHateDown();

            // Removes the swapped-out unit's map entry from its force list.
            m_SpaceMap.m_ForceUnit[(int)deadGunit.Force].Remove(deadGunit.m_SpUnit);

            LoadReserve(reserve_tUnit, deadUnit, dead_tUnit);
        }
    }

    protected abstract void LoadReserve(TeamUnit reserve_tUnit, GirlsUnit reserve_gUnit, TeamUnit dead_tUnit);

    /// <summary>
    /// Snapshot of a battle in progress. Load reads a byte layout whose length marks versions 1–3,
    /// Save copies live values, and GetBytes writes the full layout. Two-dimensional arrays are
    /// indexed [force, slot], with 0 for ally and 1 for enemy.
    /// </summary>
    public class InterruptionData : IDisposable
    {
        public int m_DeadUnitNo;
        public float m_SpGauge;
        public int m_SpRemain;
        public int[,] m_HpNow = new int[2,6];
        public int m_HpNowReserve;
        public float m_Distance;
        public float m_BattleTime;
        /// <summary>
        /// Seven rows: team positions 0–5, plus row 6 for the planet unit.
        /// </summary>
        public int[,] m_HitCount = new int[7,2];
        public int[,] m_DamageAlly = new int[2,6];
        public int[,] m_DamageEnemy = new int[2,6];
        public int[,] m_DestroyPoint = new int[2,6];
        public int m_DamageAllyReserve;
        public int m_DamageEnemyReserve;
        public int m_DestroyPointReserve;
        public int[,] m_ShieldHp = new int[2, 6];

        /// <summary>
        /// Defaults are no dead unit (-1), the given gauge and 2 remaining SP; Load overwrites all
        /// three when bytes exist.
        /// </summary>
        public InterruptionData(ref byte[] bytes,float spgauge)
        {
            m_DeadUnitNo = -1;
            m_SpGauge = spgauge;
            m_SpRemain = 2;

            Load(ref bytes);
        }

        /// <summary>
        /// Stays 0 when no bytes were given, so Enabled is false for a fresh battle.
        /// </summary>
        public bool Enabled { get { return m_Version > 0; } }
        public int m_Version { get; private set; }

        public void Dispose()
        {
            m_HpNow = null;
            m_HitCount = null;
            m_DamageAlly = null;
            m_DamageEnemy = null;
            m_DestroyPoint = null;
            m_ShieldHp = null;
        }

        /// <summary>
        /// Decides the version from how much data remains. The base block sets version 1, a further
        /// hit/damage block sets 2, and a shield block sets 3. For example, a buffer ending right
        /// after m_BattleTime gives version 1, and the later arrays stay zero. The caller's
        /// reference is nulled once reading starts.
        /// </summary>
        private void Load(ref byte[] bytes)
        {
            if(bytes == null) return;

            Garrimex.BinaryReader br = new Garrimex.BinaryReader(bytes);
            bytes = null;

            m_Version = 1;

            m_DeadUnitNo = br.GetInt();
            m_SpGauge = br.GetFloat();
            m_SpRemain = br.GetInt();
            for(int i = 0;i < m_HpNow.GetLength(0); ++i) {
                for(int j = 0; j < m_HpNow.GetLength(1); ++j) {
                    m_HpNow[i,j] = br.GetInt();
                }
            }
            m_HpNowReserve = br.GetInt();
            m_Distance = br.GetFloat();
            m_BattleTime = br.GetFloat();

            if(br.Pos >= br.Size) return;

            m_Version = 2;

            for(int i = 0; i < m_HitCount.GetLength(0); ++i) {
                for(int j = 0; j < m_HitCount.GetLength(1); ++j) {
                    m_HitCount[i,j] = br.GetInt();
                }
            }

            for(int i = 0; i < 2; ++i) {
                for(int j = 0; j < 6; ++j) {
                    m_DamageAlly[i, j] = br.GetInt();
                    m_DamageEnemy[i, j] = br.GetInt();
                    m_DestroyPoint[i, j] = br.GetInt();
                }
            }
            m_DamageAllyReserve = br.GetInt();
            m_DamageEnemyReserve = br.GetInt();
            m_DestroyPointReserve = br.GetInt();

            if(br.Pos >= br.Size) return;

            m_Version = 3;

            for(int i = 0;i < 2;++i) {
                for(int j = 0;j < 6;++j) {
                    m_ShieldHp[i, j] = br.GetInt();
                }
            }

            br = null;
        }

        /// <summary>
        /// Copies the live gauge, remaining SP, HP, flag distance, battle time, hits, damage and
        /// shields. For the slot recorded by ReserveChange_, the slot HP comes from m_ReserveUnit
        /// (the unit swapped out) and m_HpNowReserve comes from the team entry. Inactive slots keep
        /// their previous values. A boss enemy is stored core by core.
        /// </summary>
        public void Save(Battle battle)
        {
            m_SpGauge = battle.m_AllySpAI.Gauge;
            m_SpRemain = battle.m_EnemySpAI.RemainCount;

            for(int i = 0; i < User.Unit.Length; i++) {
                if(i == m_DeadUnitNo) {
                    m_HpNowReserve = User.Unit[i].Robot.HpNow;
                    m_HpNow[0,i] = battle.m_ReserveUnit.Robot.HpNow;
                }else if(User.Unit[i].IsActive()) {
                    m_HpNow[0, i] = User.Unit[i].Robot.HpNow;
                }
            }

            if(!IsBoss) {
                for(int i=0; i < Enemy.Unit.Length; i++) {
                    if(Enemy.Unit[i].IsActive()) {
                        m_HpNow[1,i] = Enemy.Unit[i].Robot.HpNow;
                    }
                }
            } else {
                //敵が一機かつボスならコアから.
                HoldRobot_Boss boss = (HoldRobot_Boss)Enemy.Unit[0].Robot;
                for(int i = 0;i < boss.mCore.Count;i++) {
                    m_HpNow[1, i] = boss.mCore[i].HpNow;
                }
            }

            // Distance between the two flag units' map positions.
            m_Distance = Vector3.Distance(SpaceMap.GetFlagUnit(FORCE.ALLY).GUnit.MapPos, SpaceMap.GetFlagUnit(FORCE.ENEMY).GUnit.MapPos);

            m_BattleTime= GGearSkill.BattleTime;

            for(int i = 0; i < GameCalc.UnitEntry.Count; i++) {
                var unit = GameCalc.UnitEntry[i];
                if(unit.Force == FORCE.ALLY) {
                    // The planet unit goes to row 6; every other unit goes to the row of its team
                    // position.
                    int unit_index = unit.IsPlanet ? 6 : unit.Girl.TeamPos;
                    m_HitCount[unit_index,0] = unit.MainHit;
                    m_HitCount[unit_index,1] = unit.SubHit;
                }
            }

            if(battle.m_ReserveUnit != null) {
                int unit_index = battle.m_ReserveUnit.IsPlanet ? 6 : battle.m_ReserveUnit.Girl.TeamPos;
                m_HitCount[unit_index, 0] = battle.m_ReserveUnit.MainHit;
                m_HitCount[unit_index, 1] = battle.m_ReserveUnit.SubHit;
            }

            for(int i = 0; i < GameCalc.UnitEntry.Count; i++) {
                var unit = GameCalc.UnitEntry[i];
                int force_index = unit.Force == FORCE.ALLY ? 0 : 1;
                // Indexed by force and UnitNo, so UnitNo must stay below 6.
                m_DamageAlly[force_index,unit.UnitNo] = unit.DamageAlly;
                m_DamageEnemy[force_index,unit.UnitNo] = unit.DamageEnemy;
                m_DestroyPoint[force_index,unit.UnitNo] = unit.DestroyPoint;
            }

            if(battle.m_ReserveUnit != null) {
                m_DamageAllyReserve = battle.m_ReserveUnit.DamageAlly;
                m_DamageEnemyReserve = battle.m_ReserveUnit.DamageEnemy;
                m_DestroyPointReserve = battle.m_ReserveUnit.DestroyPoint;
            }

            for(int i = 0; i < GameCalc.UnitEntry.Count; i++) {
                var unit = GameCalc.UnitEntry[i];
                int force_index = unit.Force == FORCE.ALLY ? 0 : 1;
                // A boss stores one shield value per core, in slots 0 upward.
                if(unit is BossUnit) {
                    var boss = (unit as BossUnit).mCoreUnit;
                    for(int j = 0;j < boss.Count;j++) {
                        m_ShieldHp[force_index,j] = boss[j].ShieldHP;
                    }
                } else {
                    m_ShieldHp[force_index, unit.UnitNo] = unit.ShieldHP;
                }
            }
        }

        /// <summary>
        /// Always writes the version 3 layout, so reloading yields m_Version 3. The field order
        /// must match Load exactly.
        /// </summary>
        public byte[] GetBytes()
        {
            Garrimex.BinaryBuilder bb = new Garrimex.BinaryBuilder();
            bb.Add(m_DeadUnitNo);
            bb.Add(m_SpGauge);
            bb.Add(m_SpRemain);
            for(int i = 0;i < m_HpNow.GetLength(0);++i) {
                for(int j = 0;j < m_HpNow.GetLength(1);++j) {
                    bb.Add(m_HpNow[i,j]);
                }
            }
            bb.Add(m_HpNowReserve);
            bb.Add(m_Distance);
            bb.Add(m_BattleTime);

            for(int i = 0;i < m_HitCount.GetLength(0);++i) {
                for(int j = 0;j < m_HitCount.GetLength(1);++j) {
                    bb.Add(m_HitCount[i,j]);
                }
            }

            for(int i = 0;i < 2;++i) {
                for(int j = 0;j < 6;++j) {
                    bb.Add(m_DamageAlly[i,j]);
                    bb.Add(m_DamageEnemy[i, j]);
                    bb.Add(m_DestroyPoint[i, j]);
                }
            }
            bb.Add(m_DamageAllyReserve);
            bb.Add(m_DamageEnemyReserve);
            bb.Add(m_DestroyPointReserve);
            for(int i = 0;i < 2;++i) {
                for(int j = 0;j < 6;++j) {
                    bb.Add(m_ShieldHp[i,j]);
                }
            }

            return bb.GetArray();
        }
    }

    protected AllySpAI m_AllySpAI;
    protected EnemySpAI m_EnemySpAI;

    protected EnemyHate m_AllyHate;
    protected EnemyHate m_EnemyHate;

    public virtual void Puase() { }
    public virtual void Resume() { }
    public virtual void TutorialStart() { }
    public virtual void TutorialMainArmsStart() { }
    public virtual void TutorialSpArmsStart() { }
    public virtual void TutorialEnd() { }

    public virtual void ConsoleVisible(bool visible) { }

    /// <summary>
    /// Holds the unit swapped out by ReserveChange_, not the incoming one.
    /// </summary>
    protected GirlsUnit m_ReserveUnit;

    protected BattleJudge mBattleJudge;

    /// <summary>
    /// Created in SetParam and disposed in OnDestroy.
    /// </summary>
    protected InterruptionData m_InterruptionData;

    protected abstract bool IsVRMission { get; }
}
