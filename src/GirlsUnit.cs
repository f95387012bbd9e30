/*
 * Runs one battle unit that joins a pilot, a robot and up to two weapons plus an optional special
 * weapon. Init builds four Routine slots (main action, sub action, move, rotate), each holding a
 * swappable delegate, and picks the sub-action delegate from the sub weapon's skills. Every frame
 * Update ticks timers, buffs, weapon recharge and bad-status timers, then runs the slots in
 * ROUTINE order. Knockback and avoid take over the slots for a short timed move by saving and
 * later restoring their delegates. Targeting sorts the shared enemy list by priority bits and then
 * picks one target by a weighted random walk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class GirlsUnit
{
    /// <summary>
    /// Holds one routine slot: a fixed default delegate given at construction and a current
    /// delegate that callers can swap, reset to the default, or save and restore.
    /// </summary>
    protected class Routine
    {
        /// <summary>
        /// Default delegate, set once; ResetAction returns to it and IsFixAction compares the
        /// current delegate against it.
        /// </summary>
        private readonly System.Action FixAction;
        private System.Action Action;

        /// <summary>
        /// One-deep store for SaveAction; a second SaveAction before LoadAction overwrites it, and
        /// LoadAction with nothing saved sets the slot to null.
        /// </summary>
        private System.Action BeforeAction = null;

        public Routine(System.Action action)
        {
            FixAction = action; SetAction(action);
            BeforeAction = null;
        }

        /// <summary>
        /// Delegate equality, so a slot built with null and still null also counts as running its
        /// default.
        /// </summary>
        public bool IsFixAction { get { return Action == FixAction; } }

        public void Update()
        {
            // A null delegate leaves the slot idle for this frame.
            if (Action != null) Action();
        }

        public void ResetAction() { SetAction(FixAction); }
        public void SetAction(System.Action action) { Action = action; }

        public void SaveAction() { BeforeAction = Action; }
        public void LoadAction() { SetAction(BeforeAction); }
    }

    /// <summary>
    /// Pushes the parent from its current position to position plus a vector over KNOCK_TIME_MAX
    /// seconds, following the shared knock curve. While active it clears the sub-action and rotate
    /// slots and drives the move slot with its own Update, then restores all three.
    /// </summary>
    protected class KnockBack
    {
        /// <summary>
        /// Length of the knockback in seconds; the curve is sampled at elapsed time divided by
        /// this.
        /// </summary>
        private const float KNOCK_TIME_MAX = 0.5f;

        private GirlsUnit m_Parent;

        private float m_KnockTime;
        private Vector3 m_KnockSt;
        private Vector3 m_KnockEd;

        public KnockBack(GirlsUnit g)
        {
            m_Parent = g;
        }

        public bool mActive { get; private set; }

        public void Set(Vector3 _knockBackVec)
        {
            // Slots are saved only on the first hit; saving again while active would store this
            // class's own Update as the delegate to return to.
            if(!mActive)
            {
                mActive = true;
                m_Parent.RoutineList[(int)ROUTINE.SUBACTION].SaveAction();
                m_Parent.RoutineList[(int)ROUTINE.MOVE].SaveAction();
                m_Parent.RoutineList[(int)ROUTINE.ROTATE].SaveAction();
                m_Parent.RoutineList[(int)ROUTINE.SUBACTION].SetAction(null);
                m_Parent.RoutineList[(int)ROUTINE.MOVE].SetAction(Update);
                m_Parent.RoutineList[(int)ROUTINE.ROTATE].SetAction(null);
            }
            // A hit during a running knockback restarts from wherever the unit is now and resets
            // the timer, so knockbacks chain.
            m_KnockSt = m_Parent.MapPos;
            m_KnockEd = m_KnockSt + _knockBackVec;
            m_KnockTime = 0;
            // Passing true replays the damage motion even when it is already the current motion.
            m_Parent.PlayMotion(MotionId.DAMAGE,true);
        }

        void Update()
        {
            // Progress fraction fed to the curve, e.g. 0.25 s elapsed gives 0.25 / 0.5 = 0.5.
            var t = BattleActionData.Instance.m_KnockCurve.Evaluate(m_KnockTime / KNOCK_TIME_MAX);
            m_Parent.MapPos = Vector3.Lerp(m_KnockSt, m_KnockEd, t);

            // The position is written before the timer advances, so the frame that finds the time
            // at or past the limit still samples the curve once more before restoring the slots.
            if (m_KnockTime < KNOCK_TIME_MAX)
            {
                m_KnockTime += Time.deltaTime;
            }
            else
            {
                mActive = false;
                m_Parent.RoutineList[(int)ROUTINE.SUBACTION].LoadAction();
                m_Parent.RoutineList[(int)ROUTINE.MOVE].LoadAction();
                m_Parent.RoutineList[(int)ROUTINE.ROTATE].LoadAction();
            }
        }
    }

    /// <summary>
    /// Dodges the parent a fixed distance in one of four random directions taken relative to the
    /// flagship's formation forward. It suspends and restores the routine slots the same way
    /// KnockBack does, but a new request while active is ignored.
    /// </summary>
    protected class Avoid
    {
        /// <summary>
        /// 45 / 54 is about 0.833 seconds of dodge time.
        /// </summary>
        private const float AVOID_TIME_MAX = 45f / 54f;
        private const float AVOID_MAX = 2f;

        private GirlsUnit m_Parent;

        private float m_AvoidTime;
        private Vector3 m_AvoidSt;
        private Vector3 m_AvoidEd;

        public Avoid(GirlsUnit g)
        {
            m_Parent = g;
        }

        /// <summary>
        /// One local direction per row: +x, -x, +y and -y. Row index i pairs with s_MotionId[i], so
        /// both tables must keep the same order and length.
        /// </summary>
        private static readonly float[,] s_AvoidVecs = new float[,]
        {
            {1, 0, 0},
            {-1, 0, 0},
            {0, 1, 0},
            {0, -1, 0},
        };

        private static readonly MotionId[] s_MotionId = new MotionId[]
        {
            MotionId.AVOID_LEFT,
            MotionId.AVOID_RIGHT,
            MotionId.AVOID_UP,
            MotionId.AVOID_DOWN,
        };

        public bool mActive { get; private set; }

        public void Set()
        {
            // Unlike KnockBack, a second request during a dodge does nothing.
            if (mActive) return;

            var id = GetAvoidDirection();
            // Each row is a unit vector, so scaling by 3 gives a 3-unit move in the local frame.
            var localAvoidVec = new Vector3(s_AvoidVecs[id, 0], s_AvoidVecs[id, 1], s_AvoidVecs[id, 2]) * 3;
            var motionId = s_MotionId[id];
            var forward = m_Parent.FlagShip.mFormForward;

            mActive = true;
            m_AvoidSt = m_Parent.MapPos;
            // LookRotation maps local +z onto the flagship's formation forward, so row 0 (+x)
            // becomes 3 units along that frame's right axis in world space.
            m_AvoidEd = m_AvoidSt + Quaternion.LookRotation(forward) * localAvoidVec;
            m_AvoidTime = 0;

            m_Parent.RoutineList[(int)ROUTINE.SUBACTION].SaveAction();
            m_Parent.RoutineList[(int)ROUTINE.MOVE].SaveAction();
            m_Parent.RoutineList[(int)ROUTINE.ROTATE].SaveAction();
            m_Parent.RoutineList[(int)ROUTINE.SUBACTION].SetAction(null);
            m_Parent.RoutineList[(int)ROUTINE.MOVE].SetAction(Update);
            m_Parent.RoutineList[(int)ROUTINE.ROTATE].SetAction(null);
            // Passing false skips replaying when the same motion is already active.
            m_Parent.PlayMotion(motionId,false);

            GameCalc.EventSet(m_Parent, "BTL_ATK_AVOID1");
        }

        void Update()
        {
            var t = BattleActionData.Instance.m_AvoidCurve.Evaluate(m_AvoidTime / AVOID_TIME_MAX);
            m_Parent.MapPos = Vector3.Lerp(m_AvoidSt, m_AvoidEd, t);

            if (m_AvoidTime < AVOID_TIME_MAX)
            {
                m_AvoidTime += Time.deltaTime;
            }
            else
            {
                mActive = false;
                m_Parent.RoutineList[(int)ROUTINE.SUBACTION].LoadAction();
                m_Parent.RoutineList[(int)ROUTINE.MOVE].LoadAction();
                m_Parent.RoutineList[(int)ROUTINE.ROTATE].LoadAction();
            }
        }

        int GetAvoidDirection()
        {
            // Random.Range with ints excludes the upper bound, so this picks 0 to 3 with equal
            // chance.
            return UnityEngine.Random.Range(0, s_AvoidVecs.GetLength(0));
        }
    }


    /// <summary>
    /// Blocks incoming bullets with a defensive sub weapon. Each Set records the bullet and aims
    /// the sub weapon at the hitter; the first Set also fires the weapon and moves the sub-action
    /// slot into the wait routine, and End is called from Routine_SubWaitAction when that finishes.
    /// </summary>
    public class Shield
    {
        bool IsActive = false;

        GirlsUnit m_Parent;
        public List<Bullet> m_Target = new List<Bullet>();

        public Shield(GirlsUnit g)
        {
            m_Parent = g;
        }

        public void Set(GirlsUnit hitter, Bullet bullet)
        {
            // Overwritten on every call, so the most recent hitter becomes the sub weapon target
            // even while already active.
            m_Parent.SubArmsTarget = hitter.m_SpUnit;
            m_Target.Add(bullet);

            if (!IsActive)
            {
                IsActive = true;
                // SetWeapon raises IsAction, which stays up until Routine_SubWaitAction clears it.
                m_Parent.SetWeapon();
                m_Parent.RoutineList[(int)ROUTINE.SUBACTION].SetAction(m_Parent.Routine_SubWaitAction);
            }
        }

        public void End()
        {
            IsActive = false;
            m_Parent.SubArmsTarget = null;
        }
    }


    /// <summary>
    /// Countdown that reports Check as true once the time reaches zero; the next Update reloads the
    /// interval. Since GirlsUnit.Update ticks it before running routines, Check is true for about
    /// one frame per interval.
    /// </summary>
    protected class TimeFlag
    {
        float m_Time;
        float m_Interval;

        public TimeFlag(float _init, float _interval = 1)
        {
            // The initial value sets the delay before the first true Check, which lets callers
            // stagger units.
            m_Time = _init;
            m_Interval = _interval;
        }

        public bool Check
        {
            get { return m_Time <= 0; }
        }

        public void Update()
        {
            // Reloading happens before the subtraction, so after a true frame the time becomes
            // interval minus that frame's deltaTime.
            if (Check)
            {
                m_Time = m_Interval;
            }

            m_Time -= Time.deltaTime;
        }
    }


    /// <summary>
    /// Indices into Arms: Init reads the main weapon from slot 0 and the sub weapon from slot 1.
    /// </summary>
    public const int MAIN_ARMS_NUM = 0;
    public const int SUB_ARMS_NUM = 1;


    /// <summary>
    /// Default threshold for IsArrived; the comparison is strict.
    /// </summary>
    protected const float ARRIVAL_DISTANCE = 0.1f;

    
    private const float C_MOVE_ROT_SPD = 2f;
    /// <summary>
    /// 1/5 × 60 = 12; Routine_Rotate uses this as the largest turn in degrees per call before
    /// BattleSpeed scaling.
    /// </summary>
    private const float C_ATK_ROT_SPD = 1f/5f * 60f;
    /// <summary>
    /// 1 / 1.5 ≈ 0.667, scaled by BattleSpeed in BOSS_ROT_SPD.
    /// </summary>
    private const float C_BOSS_ROT_SPD = 1f/1.5f;


    /// <summary>
    /// Set by an attacking unit in Routine_SubAttack and cleared in Update once that unit dies;
    /// TargetCompare ranks the hitter above other non-decoy targets.
    /// </summary>
    public GirlsUnit Hitter;
    /// <summary>
    /// Scene-side counterpart; MapPos and Forward fall back to their initial values while it is
    /// null.
    /// </summary>
    public SpaceMap_Unit m_SpUnit;
    /// <summary>
    /// Formation offset from the flagship, with the 2D input's y stored in z by BattleReady.
    /// </summary>
    public Vector3 LocPos;
    protected KnockBack m_KnockBack;
    protected Avoid m_Avoid;


    /// <summary>
    /// Bad statuses that have a timer; position i here matches m_BadStatusTime[i].
    /// </summary>
    private static BUFFER[] BAD_STATUS = new BUFFER[]
    {
        BUFFER.HEAT,
        BUFFER.SYSERROR,
        BUFFER.NOISE,
        BUFFER.FEAR,
        BUFFER.DEF_DOWN,
    };


    /// <summary>
    /// Death is read from the robot's broken state, so every Is* status check below follows the
    /// robot.
    /// </summary>
    public bool IsDead { get { return Robot.IsBroken; } }

    public int UnitNo { get; private set; }


    /// <summary>ユニットの弾バフデバフ効果</summary>
    public string m_BuffSkillID { get; private set; }


    public FORCE Force { get; protected set; }
    public FORCE EnemyForce { get; protected set; }


    public HoldGirl Girl { get; protected set; }
    public HoldRobot Robot { get; private set; }


    /// <summary> 自陣旗艦 </summary>
    public FlagUnit FlagShip { get; protected set; }
    public FlagUnit m_EnemyFlag { get; protected set; }


    public Buffs m_Buffs { get; private set; }
    public DispBuff m_DispBuff { get; private set; }
    public UIBuffPopup m_UIBuffPopup { get; private set; }
    public GameCalc.BattleCorrection m_Correction { get; private set; }


    public Vector3 MapPosInit { get; protected set; }
    public Vector3 ForwardInit { get; private set; }

    public HoldArms[] Arms { get; private set; }
    /// <summary>
    /// Both return shared static lists kept per force, so SortTarget reorders the list every other
    /// unit of the same side reads.
    /// </summary>
    public List<IBulletTarget> Target { get { return Bullet.sTargets[(int)EnemyForce]; } }
    public List<IBulletTarget> Fellow { get { return Bullet.sTargets[(int)Force]; } }

    public Shield m_Shield { get; protected set; }      // シールド(防御兵装保有者のみ)
    public Garrimex.Atlas m_AtlasHex { get; private set; }    // 顔アトラス
    public Vector3 m_MoveVec { get; protected set; }    // 移動方向


    /// <summary>
    /// Indexed by ROUTINE; an entry set to null is skipped by Update.
    /// </summary>
    protected Routine[] RoutineList { get; private set; }


    /// <summary>
    /// Bit indices into m_Flag; Length sizes the bitset in the constructor.
    /// </summary>
    private enum FLAG
    {
        IS_FLAG,
        IS_PLANET,
        IS_RESIST,
        IS_NEAR,
        ACTION,
        DEFARMS,
        MAINARMS_READY,
        STEALTH,
        CHAFF_ALL,
        ANTISNIPE,
        MAIN_SNIPE,
        SUB_SNIPE,
        SUB_BUFF,
        SUB_DEBUFF,
        SUB_ANTIBUFF,
        SHIEILDBIT,
        Length,
    };

    /// <summary>
    /// The order is the order Update runs the slots each frame: main action, sub action, move,
    /// rotate.
    /// </summary>
    protected enum ROUTINE
    {
        MAINACTION,
        SUBACTION,
        MOVE,
        ROTATE,
        Length,
    };


    /// <summary>
    /// Virtual accessors over the backing fields further down; the base stores the values on this
    /// unit.
    /// </summary>
    public virtual int DamageAlly { get { return m_DamageAlly; } set { m_DamageAlly = value; } }
    public virtual int DamageEnemy { get { return m_DamageEnemy; } set { m_DamageEnemy = value; } }
    public virtual int DestroyPoint { get { return m_DestroyPoint; } set { m_DestroyPoint = value; } }
    /// <summary>
    /// Points added to the attacker's DestroyPoint when Damage finds this unit dead.
    /// </summary>
    protected virtual int AddDestroyPoint { get { return 40; } }


    private int FlagNo = 0;

    public int MainAddRange { get; private set; }   // メイン兵装射程延長値
    public int SubAddRange { get; private set; }    // サブ兵装射程延長値
    public float MainRechargeMax { get; private set; }  // メイン兵装リチャージ最大値(ガール依存値含む)
    public float SubRechargeMax { get; private set; }   // サブ兵装リチャージ最大値(ガール依存値含む)

    public HoldArms MainArms { get; protected set; }
    public HoldArms SubArms { get; protected set; }
    public HoldArmsSp SpArms { get; private set; }

    /// <summary>
    /// Last motion started; MAX means none yet, so the first PlayMotion with a real motion always
    /// plays.
    /// </summary>
    private MotionId m_MotionId = MotionId.MAX;
    private Garrimex.Flag m_Flag = null;

    /// <summary>
    /// Handler for resolving the sub weapon instantly in skip mode, chosen by Init together with
    /// the sub routine; it stays null for decoy-less defensive, chaff and anti-snipe setups.
    /// </summary>
    private Action<GirlsUnit> SkipSubAction = null;

    private int m_DamageAlly = 0;　//パーティユニットが与えたダメージ量。旗艦側で管理
    private int m_DamageEnemy = 0;　//自陣ユニットが受けたダメージ量。個々で管理
    private int m_DestroyPoint = 0; //自陣ユニットが与えた破壊点数。旗艦側で管理

    public int MainHit = 0;         //メイン兵装ヒット回数
    public int SubHit = 0;          //サブ兵装
    /// <summary>
    /// Staggers sub weapon checks; see the start-time formula in Init.
    /// </summary>
    protected TimeFlag m_SubArmsTimeFlag;
    /// <summary>
    /// One-second tick for heat damage, running whether or not heat is active.
    /// </summary>
    private TimeFlag m_HeatTimeFlag;

    public IBulletTarget SubArmsTarget;


    /// <summary>
    /// Seconds left per bad status, parallel to BAD_STATUS; Update decrements them past zero, and
    /// only a value above zero counts as active.
    /// </summary>
    protected float[] m_BadStatusTime = null;

    /// <summary>
    /// Linear lookup through BAD_STATUS; a buffer not in that list returns 0, which reads as
    /// inactive.
    /// </summary>
    public float GetBadStatusTime(BUFFER buffer)
    {
        for (int i = 0; i < BAD_STATUS.Length; i++)
        {
            if (BAD_STATUS[i] == buffer)
            {
                return m_BadStatusTime[i];
            }
        }
        return 0;
    }

    /// <summary>
    /// A buffer outside BAD_STATUS is ignored without effect.
    /// </summary>
    public void SetBadStatusTime(BUFFER buffer, float time)
    {
        for (int i = 0; i < BAD_STATUS.Length; i++)
        {
            if (BAD_STATUS[i] == buffer)
            {
                m_BadStatusTime[i] = time;
            }
        }
    }

    /// <summary>
    /// These flag properties are bits in one Garrimex.Flag, so the constructor must create m_Flag
    /// before Init sets any of them.
    /// </summary>
    public bool IsFlag 
    {
        get { return m_Flag.GetFlag((int)FLAG.IS_FLAG); }
        protected set {  m_Flag.SetFlag((int)FLAG.IS_FLAG,value); }
    }
    public bool IsPlanet
    {
        get { return m_Flag.GetFlag((int)FLAG.IS_PLANET); }
        private set { m_Flag.SetFlag((int)FLAG.IS_PLANET, value); }
    }
    /// <summary>
    /// Bad-status checks return false for dead units regardless of the timer.
    /// </summary>
    public virtual bool IsHeat
    {
        get { return !IsDead && GetBadStatusTime(BUFFER.HEAT) > 0; }
    }
    public bool IsResist
    {
        get { return m_Flag.GetFlag((int)FLAG.IS_RESIST); }
        set { m_Flag.SetFlag((int)FLAG.IS_RESIST, value); }
    }
    public virtual bool IsSystemError
    {
        get { return !IsDead && GetBadStatusTime(BUFFER.SYSERROR) > 0; }
    }
    public virtual bool IsNoise
    {
        get { return !IsDead && GetBadStatusTime(BUFFER.NOISE) > 0; }
    }
    public virtual bool IsFear
    {
        get { return !IsDead && GetBadStatusTime(BUFFER.FEAR) > 0; }
    }
    public virtual bool IsArmorDown
    {
        get { return !IsDead && GetBadStatusTime(BUFFER.DEF_DOWN) > 0; }
    }
    public bool IsNear
    {
        get { return m_Flag.GetFlag((int)FLAG.IS_NEAR); }
        protected set { m_Flag.SetFlag((int)FLAG.IS_NEAR, value); }
    }
    private bool IsAction 
    {
        get { return m_Flag.GetFlag((int)FLAG.ACTION); }
        set { m_Flag.SetFlag((int)FLAG.ACTION, value); }
    }
    public bool IsDefArms
    {
        get { return m_Flag.GetFlag((int)FLAG.DEFARMS); }
        private set { m_Flag.SetFlag((int)FLAG.DEFARMS, value); }
    }

    public bool IsMainArmsReady
    {
        get { return m_Flag.GetFlag((int)FLAG.MAINARMS_READY); }
        set { m_Flag.SetFlag((int)FLAG.MAINARMS_READY, value); }
    }
    public IBulletTarget MainArmsTarget { get; set; }

    public ArmsUnit m_ArmsUnit { get; private set; }

    private bool IsStealth {
        get { return m_Flag.GetFlag((int)FLAG.STEALTH); }
        set { m_Flag.SetFlag((int)FLAG.STEALTH, value); }
    }
    public bool IsChaffAll
    {
        get { return m_Flag.GetFlag((int)FLAG.CHAFF_ALL); }
        private set { m_Flag.SetFlag((int)FLAG.CHAFF_ALL, value); }
    }
    public bool IsAntiSnipe {
        get { return m_Flag.GetFlag((int)FLAG.ANTISNIPE); }
        private set { m_Flag.SetFlag((int)FLAG.ANTISNIPE, value); }
    }
    public bool IsMainSnipe
    {
        get { return m_Flag.GetFlag((int)FLAG.MAIN_SNIPE); }
        private set {  m_Flag.SetFlag((int)FLAG.MAIN_SNIPE,value); }
    }
    public bool IsSubSnipe
    {
        get { return m_Flag.GetFlag((int)FLAG.SUB_SNIPE); }
        private set {  m_Flag.SetFlag((int)FLAG.SUB_SNIPE,value); }
    }
    public bool IsSubBuff {
        get { return m_Flag.GetFlag((int)FLAG.SUB_BUFF); }
        private set { m_Flag.SetFlag((int)FLAG.SUB_BUFF, value); }
    }
    public bool IsSubDebuff{
        get { return m_Flag.GetFlag((int)FLAG.SUB_DEBUFF); }
        private set { m_Flag.SetFlag((int)FLAG.SUB_DEBUFF, value); }
    }
    public bool IsSubAntiBuff {
        get { return m_Flag.GetFlag((int)FLAG.SUB_ANTIBUFF); }
        private set { m_Flag.SetFlag((int)FLAG.SUB_ANTIBUFF, value); }
    }
    public bool IsShieldBit {
        get { return m_Flag.GetFlag((int)FLAG.SHIEILDBIT); }
        private set { m_Flag.SetFlag((int)FLAG.SHIEILDBIT, value); }
    }

    /// <summary>
    /// Defensive sub weapons are excluded because their Recharge holds shield HP rather than a
    /// cooldown.
    /// </summary>
    bool IsNormalArms { get { return SubArms != null && !IsDefArms; } }
    /// <summary>
    /// Ready means a normal sub weapon whose cooldown has reached zero.
    /// </summary>
    public bool IsSubArmsReady { get { return IsNormalArms && SubArms.Recharge <= 0; } }
    /// <summary>
    /// For a defensive weapon, Recharge at or below zero means the shield HP is used up.
    /// </summary>
    public bool IsShieldBreak { get { return IsDefArms && SubArms.Recharge <= 0; } }

    /// <summary>
    /// Base rates multiplied by the current BattleSpeed on every read.
    /// </summary>
    protected static float MOVE_ROT_SPD { get { return C_MOVE_ROT_SPD * GameCalc.BattleSpeed; } }
    protected static float ATK_ROT_SPD { get { return C_ATK_ROT_SPD * GameCalc.BattleSpeed; } }
    protected static float BOSS_ROT_SPD { get { return C_BOSS_ROT_SPD * GameCalc.BattleSpeed; } }


    /// <summary>
    /// Fields that Init reads are assigned first, and the flag bitset and bad-status array are
    /// allocated before Init sets flags. Init is virtual and called here, so an override runs
    /// before the derived constructor's own body.
    /// </summary>
    protected GirlsUnit(FORCE force, int unitNo, HoldGirl girl, HoldRobot robot, HoldArms[] arms)
    {
        Force = force;
        UnitNo = unitNo;
        Girl = girl;
        Robot = robot;
        Arms = arms;
        m_MotionId = MotionId.MAX;
        // Any force other than ALLY gets ALLY as its enemy.
        EnemyForce = Force == FORCE.ALLY ? FORCE.ENEMY : FORCE.ALLY;
        m_Flag = new Garrimex.Flag((int)FLAG.Length);
        m_BadStatusTime = new float[BAD_STATUS.Length];
        Init();
    }

    protected virtual void Init()
    {

        m_DispBuff = new DispBuff();
        RoutineList = new Routine[(int)ROUTINE.Length];

        m_Buffs = new Buffs(this);
        m_UIBuffPopup = new UIBuffPopup();
        m_Correction = new GameCalc.BattleCorrection(Girl.GID, Robot.RID, Force, Battle.AreaID);

        m_KnockBack = new KnockBack(this);
        m_Avoid = new Avoid(this);

        // Start delay is (1/30) × (unit number + 6 for non-allies), e.g. ally unit 2 waits 2/30 ≈
        // 0.067 s and enemy unit 2 waits 8/30 ≈ 0.267 s, so units do not check their sub weapons
        // on the same frame.
        m_SubArmsTimeFlag = new TimeFlag((1 / 30f) * (UnitNo + ((Force == FORCE.ALLY) ? 0 : 6)), 1);
        // Starting at 0 means the first Update immediately reloads to one second.
        m_HeatTimeFlag = new TimeFlag(0, 1);

        // Gear skills must exist before the stealth check and the charge, range and shield bonuses
        // below.
        Robot.mGGearSkills = new GGearSkills(Robot);
        IsStealth = Robot.mGGearSkills.CheckType<GGearSkill_Stealth>();
        // Only allied units can be planets, read from the user's unit in the same slot.
        IsPlanet = Force == FORCE.ALLY && Battle.User.Unit[UnitNo].IsPlanet;

        // A missing array becomes two null slots, so both weapon branches below are skipped.
        if (Arms == null)
        {
            Arms = new HoldArms[2];
        }
        MainArms = Arms[0];
        if (MainArms != null)
        {
            MainArms.mArmsSkills = new ArmsSkills(MainArms, this);
            // Cooldown is the weapon delay plus the gear charge bonus, clamped to at least zero,
            // then rounded and converted to the time base used in battle.
            MainRechargeMax = Mathf.Max(0, MainArms.Delay + Robot.mGGearSkills.ChargePlus(WEAPON_TYPE.MAIN, MainArms.mArmsSkills));
            MainRechargeMax = GameCalc.RealToVirtualTime(GameCalc.RoundToInt100(MainRechargeMax));     //表示分と同じように秒単位で計算しておく
            // The start recharge fraction shortens the first wait, e.g. a max of 8 and a fraction
            // of 0.25 leaves 6.
            MainArms.Recharge = MainRechargeMax * (1 - GameCalc.GetStartRecharge(Girl, Force));
            MainAddRange = Robot.mGGearSkills.RangePlus(MainArms);
            IsMainSnipe = MainArms.mArmsSkills.CheckType<ArmsSkill_HitPlusSnipe>();

            // In the tutorial the main weapon is ready at once.
            if (UserData.Root.IsTutorial)
            {
                MainArms.Recharge = 0.0f;
            }
        }

        SubArms = Arms[1];
        if (SubArms != null)
        {
            // The arms unit is built by a factory table indexed by the weapon's arms-unit kind;
            // SetWeapon and AntiSnipeSet use it later.
            m_ArmsUnit = ArmsUnit.Create[(int)SubArms.EffectActionData.CreateArmsUnit](this);
            SubArms.mArmsSkills = new ArmsSkills(SubArms, this);
            if (SubArms.EffectActionData.ActionType == ACTION_TYPE.DEFENCE)
            {
                // For a defensive weapon Recharge holds shield HP, set to power plus the gear
                // shield bonus; ShieldDamage lowers it.
                SubArms.Recharge = SubArms.Power + Robot.mGGearSkills.ShieldPlus(SubArms.Power);
                m_Shield = new Shield(this);
                IsDefArms = true;
                IsShieldBit = SubArms.mArmsSkills.CheckType<ArmsSkill_BShield>();
            }
            else
            {
                SubRechargeMax = Mathf.Max(0, SubArms.Delay + Robot.mGGearSkills.ChargePlus(WEAPON_TYPE.SUB, SubArms.mArmsSkills));
                SubRechargeMax = GameCalc.RealToVirtualTime(GameCalc.RoundToInt100(SubRechargeMax));   //表示分と同じように秒単位で計算しておく
                SubArms.Recharge = SubRechargeMax;
                SubAddRange = Robot.mGGearSkills.RangePlus(SubArms);
                // Only buff and debuff sub weapons get the start recharge reduction; other normal
                // sub weapons start at full cooldown.
                if (SubArms.EffectActionData.ActionType == ACTION_TYPE.BUFF || SubArms.EffectActionData.ActionType == ACTION_TYPE.DEBUFF)
                {
                    SubArms.Recharge *= 1 - GameCalc.GetStartRecharge(Girl, Force);
                }

                if(UserData.Root.IsTutorial)
                {
                    // In the tutorial flagships get the sub weapon at once and other units wait
                    // the full cooldown.
                    if(this is FlagUnit)
                    {
                        SubArms.Recharge = 0.0f;
                    }
                    else
                    {
                        SubArms.Recharge = SubRechargeMax;
                    }
                }
            }
            IsSubSnipe = SubArms.mArmsSkills.CheckType<ArmsSkill_HitPlusSnipe>();
            IsAntiSnipe = SubArms.mArmsSkills.CheckType<ArmsSkill_AntiSnipe>();
        }

        // The string NONE marks a pilot with no special weapon.
        if (Girl.SpArms != "NONE")
        {
            SpArms = new HoldArmsSp(Girl);
            SpArms.mArmsSkills = new ArmsSkills(SpArms, this);
        }

        if (MainArms == null)
        {
            RoutineList[(int)ROUTINE.MAINACTION] = new Routine(null);
        }
        else
        {
            RoutineList[(int)ROUTINE.MAINACTION] = new Routine(Routine_MainFind);
        }

        // Checks run in order and the first match wins. Defensive and anti-snipe units get an
        // empty sub routine because ShieldSet and AntiSnipeSet drive their sub slot instead.
        if (SubArms == null || IsDefArms || IsAntiSnipe)
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(null);
        }
        else if (SubArms.mArmsSkills.CheckType<ArmsSkill_Decoy>())
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_Decoy);
            SkipSubAction = SkipBattle.SubDecoy;
        }
        else if (SubArms.mArmsSkills.CheckType<ArmsSkill_Chaff>())
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_Chaff);
            IsChaffAll = SubArms.mArmsSkills.CheckType<ArmsSkill_ChaffAll>();
        }
        else if (SubArms.mArmsSkills.CheckType<ArmsSkill_Debuff>())
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_Debuff);
            IsSubDebuff = true;
            SkipSubAction = SkipBattle.SubDebuff;
            m_BuffSkillID = GetBuffSkillID<ArmsSkill_Debuff>();
        }
        else if (SubArms.mArmsSkills.CheckType<ArmsSkill_Buff>())
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_Buff);
            IsSubBuff = true;
            SkipSubAction = SkipBattle.SubBuff;
            m_BuffSkillID = GetBuffSkillID<ArmsSkill_Buff>();
        }
        else if (SubArms.mArmsSkills.CheckType<ArmsSkill_AntiBuff>())
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_AntiBuff);
            IsSubAntiBuff = true;
            // Anti-buff units reuse the debuff skip handler.
            SkipSubAction = SkipBattle.SubDebuff;
            m_BuffSkillID = GetBuffSkillID<ArmsSkill_AntiBuff>();
        }
        else
        {
            RoutineList[(int)ROUTINE.SUBACTION] = new Routine(Routine_SubFind);
            SkipSubAction = SkipBattle.SubDamage;
        }
        RoutineList[(int)ROUTINE.MOVE] = new Routine(Routine_Move);
        RoutineList[(int)ROUTINE.ROTATE] = new Routine(Routine_Rotate);
    }

    /// <summary>
    /// Releases everything the unit built; Update and the display code dereference these fields, so
    /// the unit must not be used afterward.
    /// </summary>
    public virtual void Delete()
    {
        m_Correction = null;
        m_KnockBack = null;
        m_Avoid = null;

        m_SubArmsTimeFlag = null;
        m_HeatTimeFlag = null;

        SkipSubAction = null;

        if (m_Buffs != null)
        {
            m_Buffs.Delete();
            m_Buffs = null;
        }
        if (m_DispBuff != null)
        {
            // Entries are overwritten with defaults before the list is cleared.
            for (int i = 0; i < m_DispBuff.Count; ++i) { m_DispBuff[i] = default(DispBuff.BuffPair); }
            m_DispBuff.Clear();
            m_DispBuff = null;
        }
        if (m_UIBuffPopup != null)
        {
            m_UIBuffPopup.Delete();
            m_UIBuffPopup = null;
        }

        if (m_BadStatusTime != null)
        {
            m_BadStatusTime = null;
        }
        if (RoutineList != null)
        {
            for (int i = 0; i < RoutineList.Length; ++i) { RoutineList[i] = null; }
            RoutineList = null;
        }

        // Gear skills are released without a null check, so Delete is meant to run once.
        Robot.mGGearSkills.Delete();
        Robot.mGGearSkills = null;
        if (MainArms != null)
        {
            MainArms.mArmsSkills.Delete();
            MainArms.mArmsSkills = null;
        }
        if (SubArms != null)
        {
            SubArms.mArmsSkills.Delete();
            SubArms.mArmsSkills = null;
        }
        if (SpArms != null)
        {
            SpArms.mArmsSkills.Delete();
            SpArms.mArmsSkills = null;
            SpArms = null;
        }
        m_ArmsUnit = null;
    }

    protected bool IsArrived(float _distance, float _chkDistance = ARRIVAL_DISTANCE)
    {
        return _distance < _chkDistance;
    }

    /// <summary>
    /// Motions are suppressed while dead, while a weapon action runs, or without a model
    /// controller. The same motion is not restarted unless flg is true.
    /// </summary>
    protected void PlayMotion(MotionId motionId, bool flg = false)
    {
        if(!IsDead && !IsAction && m_SpUnit.m_ModelCtrl != null)
        {
            if(m_MotionId != motionId || flg)
            {
                m_SpUnit.m_ModelCtrl.Play(motionId);
                m_MotionId = motionId;
            }
        }
    }

    /// <summary>
    /// ターゲットリストを'攻撃優先度'で並び替えます
    /// </summary>
    void SortTarget()
    {
        if (Target.Count <= 1) return;
        for (int i = 0; i < Target.Count; ++i)
        {
            for (int j = i + 1; j < Target.Count; ++j)
            {
                int Compare = TargetCompare(Target[i], Target[j]);
                if (Compare > 0)
                {
                    var tmp = Target[i];
                    Target[i] = Target[j];
                    Target[j] = tmp;
                }
            }
        }
    }

    /// <summary>
    /// ターゲットの比較
    /// </summary>
    int TargetCompare(IBulletTarget targetA, IBulletTarget targetB)
    {
        int uA = 0;
        int uB = 0;

        //デコイチェック
        if (targetA.IsDecoy) uA = uA | 0x10;
        if (targetB.IsDecoy) uB = uB | 0x10;

        //ステルスチェック
        if (!targetA.GUnit.IsStealth) uA = uA | 0x08;
        if (!targetB.GUnit.IsStealth) uB = uB | 0x08;

        //反撃チェック
        if (targetA == Hitter) uA = uA | 0x04; 
        if (targetB == Hitter) uB = uB | 0x04;

        //距離チェック
        var uADistance = Distance(targetA.GUnit);
        var uBDistance = Distance(targetB.GUnit);
        if (uADistance < uBDistance) uA = uA | 0x01;
        if (uBDistance < uADistance) uB = uB | 0x01;

        //総合ランク
        return uB - uA;
    }

    /// <summary>
    /// Raises IsAction, which blocks motions, knockback, avoid and anti-snipe until
    /// Routine_SubWaitAction clears it. The target comes from a table indexed by the sub weapon's
    /// action type, and the scene weapon is set up only if one exists.
    /// </summary>
    protected void SetWeapon()
    {
        IsAction = true;
        m_ArmsUnit.Target = ArmsUnit.GetTarget[(int)SubArms.EffectActionData.ActionType](this);
        if (m_SpUnit.m_Weapon != null) m_SpUnit.m_Weapon.Init(m_ArmsUnit);
    }

    /// <summary>
    /// Draws the first sprite of the face atlas, 104 by 104, raised by 31.2 from the icon point;
    /// the atlas is assigned by the load callback in LoadAsset_GirlsHex.
    /// </summary>
    protected virtual void Disp_Face(float x, float y)
    {
        var Texture = m_AtlasHex[0];
        Garrimex.Sprite.Disp(Texture, x, y + 31.2f, 104, 104, Garrimex.Attribute.NORMAL);
    }

    protected virtual void Disp_Buff(float x, float y)
    {
        m_UIBuffPopup.Disp(x, y);
    }

    /// <summary>
    /// Scans the first three skill slots of the sub weapon and returns the ID of the first skill of
    /// type T, or null if none match.
    /// </summary>
    private string GetBuffSkillID<T>() where T : ArmsSkill
    {
        for (int i = 0; i < 3; ++i)
        {
            if (SubArms.mArmsSkills[i].CheckType<T>())
            {
                return SubArms.mArmsSkills[i].SkillID;
            }
        }
        return null;
    }


    /// <summary>
    /// 初期化
    /// </summary>
    public virtual void BattleReady(Vector3 _flagpos, Vector2 _locpos, Vector3 _forward, FlagUnit _enemyFlag)
    {
        LocPos = new Vector3(_locpos.x, 0, _locpos.y);
        MapPosInit = Quaternion.LookRotation(_forward, Battle.WorldUp) * LocPos + _flagpos;
        ForwardInit = _forward;
        m_MoveVec = _forward;
        m_EnemyFlag = _enemyFlag;
        if (IsDead) SetDeadRoutine();
    }



    public virtual void Update()
    {
        // Timers tick first so their Check values are current for the routines run below.
        m_SubArmsTimeFlag.Update();
        m_HeatTimeFlag.Update();

        if (Hitter != null && Hitter.IsDead)
        {
            Hitter = null;
        }

        m_Buffs.Update();

        // Cleared every frame and set again only by Routine_MainFind, so they hold only for the
        // frame a target is chosen.
        IsMainArmsReady = false;
        MainArmsTarget = null;

        if (MainArms != null)
        {
            // Cooldowns count down by the unit's recharge rate and stop at zero.
            MainArms.Recharge = Mathf.Max(MainArms.Recharge - GameCalc.GetRechargeTime(this), 0);
        }
        if (IsNormalArms)
        {
            SubArms.Recharge = Mathf.Max(SubArms.Recharge - GameCalc.GetRechargeTime(this), 0);
        }

        if (!IsDead)
        {
            // Heat damage is applied once per tick of the one-second heat timer; the timer runs
            // all the time, so the first damage can land anywhere within the first second of heat.
            if (IsHeat && m_HeatTimeFlag.Check)
            {
                HeatDamage();
            }

            // Every timer counts down, even those already expired, and expired statuses are
            // removed from the display list on each frame they stay at or below zero.
            for(int i = 0; i < m_BadStatusTime.Length; ++i)
            {
                m_BadStatusTime[i] -= Time.deltaTime;
                if(m_BadStatusTime[i] <= 0.0f)
                {
                    m_DispBuff.Remove(BAD_STATUS[i]);
                }
            }
        }
       
        foreach (var routine in RoutineList)
        {
            if (routine != null)
            {
                routine.Update();
            }
        }
    }

    /// <summary>
    /// Draws only when the robot object is active, and only when the icon is in front of the camera
    /// (screen z &gt; 0).
    /// </summary>
    public virtual void Disp(Camera _camera)
    {
        if (m_SpUnit != null && m_SpUnit.Robot != null && m_SpUnit.Robot.activeSelf)
        {
            var IconPos = _camera.WorldToScreenPoint(m_SpUnit.m_Icon.position);
            if (IconPos.z > 0)
            {
                IconPos = Dalrenex.Utility.UnityToSxPosition(IconPos);
                Disp_Face(IconPos.x, IconPos.y);
                Disp_Buff(IconPos.x, IconPos.y);
            }
        }
    }

    /// <summary>
    /// ダメージを受ける処理
    /// </summary>
    public virtual int Damage(int value, GirlsUnit attacker, HoldArms arms, bool bBreak)
    {
        if (m_Buffs.Guts())
        {
            bBreak = false;
        }

        int Damage = Robot.Damage(value, bBreak);
        if(IsDead)
        {
            if (Force == FORCE.ALLY) { Girl.IsDead = GameCalc.PilotDeadCheck(this); }
            attacker.DestroyPoint = attacker.DestroyPoint + AddDestroyPoint;
            SetDeadRoutine();
        }
        else if (arms != null && !IsResist && GameCalc.CheckBadStatus(attacker, this))
        {
            arms.mArmsSkills.AddStatus(this);
        }

        attacker.DamageAlly = attacker.DamageAlly + Damage;
        DamageEnemy = DamageEnemy + Damage;
        if (attacker.Force == FORCE.ALLY && !attacker.IsPlanet)
        {
            UserData.ULog.GirlsUpdateDamage(attacker.Girl.GID, value);
        }
        return Damage;
    }

    /// <summary>
    /// シールドで受けるダメージ
    /// </summary>
    public void ShieldDamage(int value)
    {
        if (IsDefArms)
        {
            SubArms.Recharge -= value;
        }
    }

    /// <summary>
    /// シールド残量
    /// </summary>
    public int ShieldHP
    {
        // Truncates the HP to an int, and reads 0 for units without a defensive weapon.
        get { return IsDefArms ? (int)SubArms.Recharge : 0; }
        set { if (IsDefArms) SubArms.Recharge = value; }
    }

    protected virtual int HeatDamage()
    {
        // Burns 3% of max HP with a minimum of 1, e.g. HpMax 500 gives 15 before rounding; the
        // false flag makes it a normal hit rather than a break.
        int Damage = Robot.Damage(GameCalc.RoundToInt100(Mathf.Max(1, Robot.HpMax * 0.03f)), false);
        DamageEnemy = DamageEnemy + Damage;
        return Damage;
    }

    /// <summary>
    /// リチャージ値リセット（発艦、帰投用）
    /// </summary>
    public virtual void ResetMainArmsRecharge()
    {
        if (MainArms != null)
        {
            MainArms.Recharge = MainRechargeMax; 
        }
    }
    public void ResetSubArmsRecharge()
    {
        if (IsNormalArms) 
        {
            SubArms.Recharge = SubRechargeMax;
        }
    }

    /// <summary>
    /// 受け身発動
    /// </summary>
    /// <param name="knockBackVec"></param>
    public void KnockBackSet(Vector3 knockBackVec)
    {
        if (m_KnockBack == null) return;
        if (IsAction) return;
        if(m_Avoid != null && m_Avoid.mActive) return;
        m_KnockBack.Set(knockBackVec);
    }


    /// <summary>
    /// 回避発動
    /// </summary>
    public void AvoidSet()
    {
        if (m_Avoid == null) return;
        if (IsAction) return;

        if (m_KnockBack != null && m_KnockBack.mActive) return;
        m_Avoid.Set();
    }

    /// <summary>
    /// The shield blocks only when it is defensive, has HP left, and the unit is not being knocked
    /// back or dodging.
    /// </summary>
    public bool CheckShield()
    {
        if (!IsDefArms) return false;
        if (IsShieldBreak) return false;
        if (m_KnockBack != null && m_KnockBack.mActive) return false;
        if (m_Avoid != null && m_Avoid.mActive) return false;
        return true;
    }

    public void ShieldSet(GirlsUnit hitter, Bullet bullet)
    {
        if(CheckShield()) m_Shield.Set(hitter, bullet);
    }

    /// <summary>
    /// Fires the sub weapon with the unit's own scene object as target and moves the sub slot into
    /// the wait routine; requires m_ArmsUnit, which Init creates only when a sub weapon exists.
    /// </summary>
    public void AntiSnipeSet()
    {
        if (!IsAction)
        {
            IsAction = true;
            GameCalc.EventSet(this, "BTL_ATK_OPT");
            m_ArmsUnit.Target = m_SpUnit;
            if (m_SpUnit.m_Weapon != null) m_SpUnit.m_Weapon.Init(m_ArmsUnit);
            RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
        }
    }

    /// <summary>
    /// メイン兵装の攻撃が必中かどうかを調べる
    /// </summary>
    public bool CheckMainArmsCritical(GirlsUnit _target)
    {
        if (!IsMainArmsReady) return false;
        if (_target == null) return false;

        var distance = Distance(_target.FlagShip);
        return MainArms.CheckCriticalRange(distance, MainAddRange);
    }

    /// <summary>
    /// True while the move slot runs its default routine, so false during a knockback or dodge,
    /// which replace that delegate.
    /// </summary>
    public virtual bool IsMove()
    {
        return RoutineList[(int)ROUTINE.MOVE] != null ? RoutineList[(int)ROUTINE.MOVE].IsFixAction : false;
    }

    public float Distance(GirlsUnit target)
    {
        // Subtracting Battle.Offset can give negative values for close units.
        return Vector3.Distance(GetFormationPos(), target.GetFormationPos()) - Battle.Offset;
    }

    public virtual Vector3 GetFormationPos()
    {
        return MapPos;
    }

    public virtual Vector3 MapPos
    {
        get
        {
            if (m_SpUnit == null) return MapPosInit;
            return m_SpUnit.mTransform.position;
        }
        // Writes are dropped while no scene object exists.
        set 
        {
            if (m_SpUnit != null) m_SpUnit.mTransform.position = value;
        }
    }

    protected Vector3 Forward 
    { 
        get 
        {
            if (m_SpUnit == null) return ForwardInit;   //表示して無い場合（帰投時の再配置なしなど）
            return m_SpUnit.mTransform.forward;
        }
    }


    /// <summary>
    /// Builds a team by formation slot: slot 0 becomes the flagship (a BossUnit when boss is set),
    /// other slots become attack units tied to it. Inactive or broken slots stay null. The cast
    /// with as yields null when slot 0 was skipped or is not a FlagUnit.
    /// </summary>
    public static GirlsUnit[] TeamSetup(TeamData team, FORCE force, bool boss = false)
    {
        team.SetupBattle();
        var target = new GirlsUnit[team.Unit.Length];

        for (int i = 0; i < (int)FORMATION_ID.Length; i++)
        {
            if (team.Unit[i].IsActive() && !team.Unit[i].Robot.IsBroken)
            {
                if (i == 0)
                {
                    if (boss)
                    {
                        target[i] = new BossUnit(force, i, team.Unit[i].Girl, team.Unit[i].Robot as HoldRobot_Boss, team.Unit[i].GetEnabledArms());
                        continue;
                    }
                    target[i] = new FlagUnit(force, i, team.Unit[i].Girl, team.Unit[i].Robot, team.Unit[i].GetEnabledArms());
                }
                else
                {
                    target[i] = new AttackUnit(target[0] as FlagUnit, i, team.Unit[i].Girl, team.Unit[i].Robot, team.Unit[i].GetEnabledArms());
                }
            }
        }
        return target;
    }

    /// <summary>
    /// 予備ユニット作成
    /// </summary>
    public static GirlsUnit ReserveSetup(int unitNo, TeamUnit tUnit, GirlsUnit gUnit)
    {
        GirlsUnit Unit = null;
        if (tUnit.IsActive(true))
        {
            Unit = new AttackUnit(gUnit as FlagUnit, unitNo, tUnit.Girl, tUnit.Robot, tUnit.GetEnabledArms());
        }
        return Unit;
    }

    /// <summary>
    /// メイン兵装ヒットイベントを追加
    /// </summary>
    public void AddMainHit()
    {
        ++MainHit;
    }

    /// <summary>
    /// サブ兵装ヒットイベントを追加
    /// </summary>
    public void AddSubHit()
    {
        ++SubHit;
    }
    /// <summary>
    /// Main and sub actions stop for good, while move and rotate go back to their defaults, which
    /// also ends any knockback or dodge takeover.
    /// </summary>
    protected void SetDeadRoutine()
    {
        RoutineList[(int)ROUTINE.MAINACTION] = null;
        RoutineList[(int)ROUTINE.SUBACTION] = null;

        RoutineList[(int)ROUTINE.MOVE].ResetAction();
        RoutineList[(int)ROUTINE.ROTATE].ResetAction();
    }



    // ルーチン定義

    protected virtual void Routine_MainFind()
    {
        if (MainArms.Recharge <= 0)
        {
            var distance = Distance(m_EnemyFlag);
            if (MainArms.EffectiveRange(distance, MainAddRange))
            {
                SortTarget();

                int MaxRate = 0;
                int CalcCnt = 0;
                for (int i = 0; i < Target.Count; i++)
                {
                    if (!Target[i].IsDecoy) CalcCnt++;
                }
                for (int i = 0; i < CalcCnt; i++)
                {
                    MaxRate = MaxRate + GameCalc.RANGE_PRIORITY[i];
                }

                bool DecoyTarget = false;
                int TargetRank = 0;
                for (int i = 0; i < Target.Count; i++)
                {
                    var target = Target[i];

                    // A core unit with a substitute is replaced by the substitute's scene object,
                    // and the checks below use the substitute.
                    if (target.GUnit is CoreUnit)
                    {
                        GirlsUnit Sub;
                        if ((target.GUnit as CoreUnit).GetSubstitute(out Sub))
                        {
                            target = Sub.m_SpUnit;
                        }
                    }

                    if (target.IsDecoy)
                    {
                        // Each decoy has a one-in-two chance to be taken, and once one decoy is
                        // passed over, every later decoy is passed over too.
                        if (DecoyTarget || UnityEngine.Random.Range(0, 2) == 0)
                        {
                            DecoyTarget = true;
                            continue;
                        }
                    }
                    else if (i < Target.Count - 1 && UnityEngine.Random.Range(0, MaxRate) >= GameCalc.RANGE_PRIORITY[TargetRank])
                    {
                        MaxRate = MaxRate - GameCalc.RANGE_PRIORITY[TargetRank];
                        ++TargetRank;
                        continue;
                    }

                    MainArmsTarget = target;
                    IsMainArmsReady = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same weighted pick as Routine_MainFind, gated by sub weapon readiness and the stagger timer.
    /// A chosen target moves the slot to Routine_SubAttack; if the walk ends without one, the
    /// target is cleared.
    /// </summary>
    protected virtual void Routine_SubFind()
    {
        if (IsSubArmsReady && m_SubArmsTimeFlag.Check)
        {
            SortTarget();

            int MaxRate = 0;
            int CalcCnt = 0;
            for (int i = 0; i < Target.Count; i++)
            {
                if (!Target[i].IsDecoy) CalcCnt++;
            }
            for (int i = 0; i < CalcCnt; i++)
            {
                MaxRate = MaxRate + GameCalc.RANGE_PRIORITY[i];
            }

            int TargetRank = 0;
            for (int i = 0; i < Target.Count; i++)
            {
                var target = Target[i];

                if (target.GUnit is CoreUnit)
                {
                    GirlsUnit Sub;
                    if ((target.GUnit as CoreUnit).GetSubstitute(out Sub))
                    {
                        target = Sub.m_SpUnit;
                    }
                }

                if (target.IsDecoy)
                {
                    //対象のUnitから、発信側の射程範囲を割り出す
                    var distance = Distance(target.GUnit);
                    var User = (target.GUnit as DecoyUnit).mUser;
                    if (!User.SubArms.EffectiveRange(distance, User.SubAddRange))
                    {
                        continue;
                    }
                }
                else if (i < Target.Count - 1 && UnityEngine.Random.Range(0, MaxRate) >= GameCalc.RANGE_PRIORITY[TargetRank])
                {
                    MaxRate = MaxRate - GameCalc.RANGE_PRIORITY[TargetRank];
                    ++TargetRank;
                    continue;
                }

                SubArmsTarget = target;
                RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubAttack);
                return;
            }
            SubArmsTarget = null;
        }
    }
    /// <summary>
    /// Waits until the target is inside half the weapon's fire angle, e.g. 60 gives 30 degrees
    /// either side; Routine_Rotate turns toward SubArmsTarget meanwhile. A lost or dead target
    /// returns the slot to its default search.
    /// </summary>
    protected virtual void Routine_SubAttack()
    {
        if (SubArmsTarget == null || SubArmsTarget.IsDead)
        {
            SubArmsTarget = null;
            RoutineList[(int)ROUTINE.SUBACTION].ResetAction();
        }
        else
        {
            var vec = SubArmsTarget.GUnit.MapPos - MapPos;
            var ang = Vector3.Angle(Forward, vec);
            if (ang <= OriginData.Arms[SubArms.AID].FireAngle * 0.5f)
            {
                SetWeapon();
                // Marks this unit as the target's hitter, which raises its rank in the target's
                // own TargetCompare.
                SubArmsTarget.GUnit.Hitter = this;
                RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
            }
        }
    }

    /// <summary>
    /// Keeps the slot here while the scene weapon reports it is still running. In skip mode the
    /// result is resolved at once through SkipSubAction, which also resets the cooldown; without a
    /// handler the cooldown is left as is. Finishing clears IsAction, restores the default sub
    /// routine and ends an active shield.
    /// </summary>
    protected void Routine_SubWaitAction()
    {
        if (Battle.IsSkipMode)
        {
            if (SkipSubAction != null)
            {
                ResetSubArmsRecharge();
                SkipSubAction(this);
            }
        }
        else
        {
            if (m_SpUnit.m_Weapon.Run()) return;
        }

        IsAction = false;
        RoutineList[(int)ROUTINE.SUBACTION].ResetAction();
        if (IsDefArms) m_Shield.End();
    }


    /// <summary>
    /// Deploys the decoy whenever the sub weapon is ready, without waiting for the stagger timer.
    /// </summary>
    void Routine_Decoy()
    {
        if (IsSubArmsReady)
        {
            SetWeapon();
            RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
        }
    }

    /// <summary>
    /// Never runs in skip mode. It collects active, homing enemy bullets within 5.5 units of this
    /// unit, or with the all-fellows chaff skill within 5.5 units of any non-decoy ally, and fires
    /// only when at least one bullet is found.
    /// </summary>
    void Routine_Chaff()
    {
        if (!Battle.IsSkipMode && IsSubArmsReady && m_SubArmsTimeFlag.Check && SubArms.mArmsSkills.CheckChaff())
        {
            // 回避検索
            var SpUnits = UnityEngine.Object.FindObjectsOfType<Bullet>();
            SpUnits = Array.FindAll<Bullet>(SpUnits, delegate (Bullet a)
            {
                if (!a.mGameObject.activeSelf) return false;    //非アクティブなら無視する
                if (!a.IsHoming) return false;                  //ホーミング弾でなければ無視する
                if (a.m_HomingPerFrm <= 0) return false;        //ホーミングしない弾なら無視する
                if (a.Force != EnemyForce) return false;        //敵以外なら無視する
                if (IsChaffAll)
                {
                    //全てのチャフのときは味方の誰かから半径5.5m以内にいる弾が対象
                    return Fellow.Exists(delegate (IBulletTarget b)
                    {
                        return !b.IsDecoy && Vector3.Distance(b.GUnit.MapPos, a.mTransform.position) < 5.5f;
                    });
                }
                else
                {
                    if (Vector3.Distance(MapPos, a.mTransform.position) >= 5.5f) return false;    //チャフの効果範囲でなければ無視する
                }
                return true;
            });

            if (SpUnits.Length > 0)
            {
                // The bullet list must be handed to the chaff unit before SetWeapon starts the
                // weapon.
                ArmsUnit_Chaff Chaff = (ArmsUnit_Chaff)m_ArmsUnit;
                Chaff.mBullets = SpUnits;
                SetWeapon();
                RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
            }
        }
    }

    /// <summary>
    /// Fires only when no living ally is firing the same buff and this unit does not already carry
    /// it.
    /// </summary>
    void Routine_Buff()
    {
        if (IsSubArmsReady && m_SubArmsTimeFlag.Check && 
            !Fellow.Exists(delegate (IBulletTarget a)//同じ弾バフを放っている味方がいれば使わない
            { return !a.IsDead && a.GUnit.IsSubBuff && a.GUnit.IsAction && a.GUnit.m_BuffSkillID == m_BuffSkillID; }
            )&&
            !m_Buffs.Exists(delegate (Buff a) //同じ弾バフが設定済みの場合は使わない
            { return a.mSkill.SkillID == m_BuffSkillID; }
            ))
        {
            SetWeapon();
            RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
        }
    }

    /// <summary>
    /// Fires only when no living ally is firing the same debuff and no non-decoy enemy already
    /// carries it.
    /// </summary>
    void Routine_Debuff()
    {
        if (IsSubArmsReady && m_SubArmsTimeFlag.Check &&
            !Fellow.Exists(delegate (IBulletTarget a)//同じ弾デバフを放っている味方がいれば使わない
            { return !a.IsDead && a.GUnit.IsSubDebuff && a.GUnit.IsAction && a.GUnit.m_BuffSkillID == m_BuffSkillID; }
            )&&
            !Target.Exists(delegate (IBulletTarget a)//同じ弾デバフが設定済みの場合は使わない
            { return !a.IsDecoy && a.GUnit.m_Buffs.Exists(delegate (Buff b) { return b.mSkill.SkillID == m_BuffSkillID; }); }
            ))
        {
            SetWeapon();
            RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
        }
    }

    /// <summary>
    /// Clearing the target makes Routine_Rotate turn toward the move direction; the skill itself
    /// decides whether anti-buff is worth firing.
    /// </summary>
    void Routine_AntiBuff()
    {
        SubArmsTarget = null;
        if (IsSubArmsReady && m_SubArmsTimeFlag.Check &&
            !Fellow.Exists(delegate (IBulletTarget a) { return !a.IsDead && a.GUnit.IsSubAntiBuff && a.GUnit.IsAction && a.GUnit.m_BuffSkillID == m_BuffSkillID; }) &&
            SubArms.mArmsSkills.CheckAntiBuff(this))
        {
            SetWeapon();
            RoutineList[(int)ROUTINE.SUBACTION].SetAction(Routine_SubWaitAction);
        }
    }



    /// <summary>
    /// Empty in the base; IsMove and the knockback and dodge takeovers still rely on this slot
    /// existing.
    /// </summary>
    protected virtual void Routine_Move()
    {

    }

    /// <summary>
    /// Turns toward the sub weapon target, or toward the move direction without one, by at most
    /// ATK_ROT_SPD degrees per call about the axis perpendicular to both. Example at BattleSpeed 1:
    /// a target 30 degrees off turns 12 degrees this frame. A zero-length direction leaves the
    /// facing unchanged.
    /// </summary>
    protected virtual void Routine_Rotate()
    {
        Vector3 TargetVec;
        if (SubArmsTarget == null || SubArmsTarget.IsDead)
        {
            TargetVec = m_MoveVec;
        }
        else
        {
            TargetVec = SubArmsTarget.GUnit.MapPos - MapPos;
        }
        if (TargetVec.magnitude > 0)
        {
            var ang = Vector3.Angle(Forward, TargetVec);
            var cross = Vector3.Cross(Forward, TargetVec);
            ang = Mathf.Min(ang, ATK_ROT_SPD);
            var q = Quaternion.AngleAxis(ang, cross);
            var dir = q * Forward;
            m_SpUnit.mTransform.LookAt(MapPos + dir, Battle.WorldUp);
        }
    }

    /// <summary>
    /// Requests every asset the unit shows in battle; the Create methods below instance from the
    /// same paths.
    /// </summary>
    public virtual void LoadAssets()
    {
        LoadAsset_GirlsHex();
        LoadAsset_RobotModel();
        LoadAsset_ArmsModel();
        LoadAsset_ArmsEffect();
        LoadAsset_Motion();
        m_UIBuffPopup.Load();
    }

    /// <summary>
    /// Skip mode needs only the robot model.
    /// </summary>
    public virtual void SkipLoadAssets()
    {
        LoadAsset_RobotModel();
    }

    protected void LoadAsset_GirlsHex()
    {
        // The atlas arrives through the callback, so m_AtlasHex stays null until loading
        // completes.
        Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(Girl.GID), (atlas) => { m_AtlasHex = atlas; });
    }
    protected void LoadAsset_RobotModel()
    {
        Loader.Model.CreateAsync(RobotModelPath);
    }
    protected void LoadAsset_ArmsModel()
    {
        if (Arms != null)
        {
            foreach (var arms in Arms)
            {
                if (arms != null)
                {
                    Loader.Model.CreateAsync(OriginData.ArmsToModelPath(arms.AID, "Model/Arms/"));
                }
            }
        }
    }
    protected void LoadAsset_ArmsEffect()
    {
        if (Arms != null)
        {
            foreach (var arms in Arms)
            {
                if (arms != null)
                {
                    // Each effect and sound name of NONE means there is nothing to load for that
                    // slot.
                    var data = OriginData.ArmEffects[arms.ArmsEffect];
                    if (data.MazzleEffect != "NONE")
                    {
                        Loader.Model.CreateAsync("Model/Effect/" + data.MazzleEffect);
                    }
                    if (data.HeadEffect != "NONE")
                    {
                        Loader.Model.CreateAsync("Model/Effect/" + data.HeadEffect); //ホーミング系のロックオンマーク
                    }
                    if (data.HitEffect != "NONE")
                    {
                        Loader.Model.CreateAsync("Model/Effect/" + data.HitEffect);
                    }
                    if (data.ExplosionEffect != "NONE")
                    {
                        Loader.Model.CreateAsync("Model/Effect/" + data.ExplosionEffect);
                    }
                    if (data.ShotSE != "NONE")
                    {
                        AudioPlayer.Load("Audio/SeBattle/" + data.ShotSE);
                    }
                    if (data.HitSE != "NONE")
                    {
                        AudioPlayer.Load("Audio/SeBattle/" + data.HitSE);
                    }
                }
            }
        }
    }
    protected void LoadAsset_Motion()
    {
        Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(Robot.ContolollerType));
    }

    /// <summary>
    /// Instances the robot model from the path LoadAsset_RobotModel requested.
    /// </summary>
    public GameObject CreateRobotModel()
    {
        return Loader.Model.CreateInstance(RobotModelPath);
    }
    public GameObject CreateArmsModel(int i)
    {
        return Loader.Model.CreateInstance(OriginData.ArmsToModelPath(Arms[i].AID, "Model/Arms/"));
    }
    public RuntimeAnimatorController CreateMotion()
    {
        return Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(Robot.ContolollerType));
    }

    /// <summary>
    /// Virtual so a unit kind can point at a different model path; the base builds it from the
    /// robot ID.
    /// </summary>
    protected virtual string RobotModelPath
    {
        get { return OriginData.RobotsToModelPath(Robot.RID, "Model/Robot/"); }
    }
}
