/*
 * A boss flag unit that builds one core unit per core entry of its robot. It forwards readiness,
 * update, display and asset loading to those cores. Knockback and avoid handlers are nulled, and
 * damage goes straight to the robot without buff handling. Each Update first clears the main-arms
 * selection, then runs the cores; a core may claim the boss's main-arms slot through SetMainArms.
 * The boss turns toward the enemy flag instead of moving, and its phase never changes through
 * ChangePhase.
 */
using System.Collections.Generic;
using UnityEngine;

//=========================================
//バトルに参加するボスユニットクラス
//=========================================
public class BossUnit : FlagUnit
{
    //コア
    public List<CoreUnit> mCoreUnit = new List<CoreUnit>();

	/// <summary>
	/// Core whose main arms the boss uses this tick; null when no core has claimed it since the
	/// last Update.
	/// </summary>
	public CoreUnit mMainArmsCore{ get; private set; }

    //=========================================
    //コンストラクタ
    //=========================================
    public BossUnit(FORCE force, int unitNo, HoldGirl girl, HoldRobot_Boss robot, HoldArms[] arms) : base(force, unitNo, girl, robot, arms)
    {
        //ボスにバフ・デバフは効かない
        m_KnockBack = null;
        m_Avoid = null;

        //コアデータ作成
        for (int i = 0; i < robot.mCore.Count; i++)
        {
            var core = robot.mCore[i];
            // The core's RID indexes the boss-parts table; a weapon name of "NONE" leaves that
            // arms slot null.
            var bossData = OriginData.RobotsBossParts[core.RID];
            // Each core gets its own HoldGirl with id -1 but the boss girl's GID and Level.
            var girl_tmp = new HoldGirl(-1, Girl.GID, Girl.Level);
            var coreArms = new HoldArms[2];
            if (bossData.Weapon1 != "NONE")
            {
                coreArms[0] = new HoldArms(-1, bossData.Weapon1);
            }
            if (bossData.Weapon2 != "NONE")
            {
                coreArms[1] = new HoldArms(-1, bossData.Weapon2);
            }

            // Core unit numbers start at 1.
            var coreUnit = new CoreUnit(this, i + 1, girl_tmp, core, coreArms);
            mCoreUnit.Add(coreUnit);
        }
        // Substitutes are set only after every core exists, since each core filters the complete
        // list.
        foreach (var core in mCoreUnit)
        {
            core.SetSubstitute(mCoreUnit);
        }
    }

    //バフ表示無し
    protected override void Disp_Buff(float x, float y)
    {
    }


    //=========================================
    //フェイズ切り替え
    //=========================================
    public override void ChangePhase()
    {
        //フェイズを切り替えても戦闘終了条件を満たすまでフェイズは変わらない
    }


    //=========================================
    //コアモデル設定
    //=========================================
    public void SetCoreUnit(SpaceMap_Unit spUnit)
    {
        //コア用3Dモデル設定
        foreach (var core in mCoreUnit)
        {
            // The part's Joint names a child transform of the boss model. The core's display
            // component is attached there, so spUnit must already hold the loaded boss model.
            string joint = OriginData.RobotsBossParts[(core.Robot as HoldRobot_Boss.Core).RID].Joint;
            var t = spUnit.mTransform.FindChild(joint);
            core.m_SpUnit = t.gameObject.AddComponent<SpaceMap_UnitCore>();
            core.m_SpUnit.Init(core);
        }
    }


    //=========================================
    //開始準備
    //=========================================
    public override void BattleReady(Vector3 _flagpos, Vector2 _locpos, Vector3 _forward, FlagUnit _enemyFlag)
    {
        base.BattleReady(_flagpos, _locpos, _forward, _enemyFlag);

		for (int i = 0; i < mCoreUnit.Count; i++)
		{
            // Cores only keep the enemy flag from these arguments; their position comes from the
            // boss.
            mCoreUnit[i].BattleReady(_flagpos, _locpos, _forward, _enemyFlag);
		}
    }

    public void SetMainArms(CoreUnit core)
	{
		mMainArmsCore = core;
        // Copies the claiming core's readiness, target and arms onto the boss so the boss's
        // main-arms logic fires them.
        IsMainArmsReady = core.IsMainArmsReady;
        MainArmsTarget = core.MainArmsTarget;
        MainArms = core.MainArms;
	}

    //=========================================
    //毎フレーム更新処理
    //=========================================
    public override void Update()
    {
		// Reset before the cores update, so only a core that claims during this tick supplies main
		// arms; Arms[0] is the fallback.
		mMainArmsCore = null;
        IsMainArmsReady = false;
        MainArmsTarget = null;
        MainArms = Arms[0];

	    RoutineList[3].Update();

        // Cores update after the boss's own routine, so any claim they make applies to the state
        // that was just reset.
        for (int i = 0; i < mCoreUnit.Count; i++)
        {
            mCoreUnit[i].Update();
        }
    }


    //=========================================
    //表示更新処理
    //=========================================
    public override void Disp(Camera _camera)
    {
        base.Disp(_camera);

        for (int i = 0; i < mCoreUnit.Count; i++)
        {
            mCoreUnit[i].Disp(_camera);
        }
    }

   
    //=========================================
    //ダメージ取得
    //=========================================
    public override int Damage(int value, GirlsUnit attacker, HoldArms arms, bool bBreak)
    {
        int dmg = Robot.Damage(value, bBreak);

        //撃破
        if (IsDead)
        {
            // On death the remaining HpNow is applied once more before the dead routine starts.
            Robot.Damage(Robot.HpNow, bBreak);
            SetDeadRoutine();
        }
        return dmg;
    }


    //=========================================
    //メイン武装リチャージ
    //=========================================
    public override void ResetMainArmsRecharge()
    {
        if (MainArms != null && mMainArmsCore != null)
        {
            // Recharge uses the claiming core's maximum; with no claiming core nothing is reset.
            MainArms.Recharge = mMainArmsCore.MainRechargeMax;
        }
    }


    #region Routine

    //=========================================
    //回転
    //=========================================
    protected override void Routine_Rotate()
    {
        //敵の方を向く
        m_MoveVec = m_EnemyFlag.MapPos - MapPos;

		// The facing direction toward the enemy flag also becomes the formation forward that
		// attack units use to place their slots.
		mFormForward = m_MoveVec;

        if (m_MoveVec.magnitude > 0.0f)
        {
            float angle = Vector3.Angle(Forward, m_MoveVec);
            // Beyond 45 degrees the boss snaps to within 45 degrees in one step, e.g. 100 degrees
            // turns 55.
            if (angle > 45f)
                angle -= 45f;
            else
            {
                float rotSpd = BOSS_ROT_SPD;
                // Below 30 degrees the turn rate scales down linearly, e.g. 15 degrees allows half
                // of BOSS_ROT_SPD, and the step never overshoots the remaining angle.
                if (angle < 30f)
                    rotSpd = angle * rotSpd / 30f;   
                angle = Mathf.Min(angle, rotSpd);
            }
            Vector3 axis = Vector3.Cross(Forward, m_MoveVec);
            Vector3 vec = Quaternion.AngleAxis(angle, axis) * Forward;
            // The turn is applied by pointing the model's transform at a point one step along the
            // rotated forward.
            m_SpUnit.mTransform.LookAt(MapPos + vec, Battle.WorldUp);
        }
    }

    #endregion

    //=========================================
    //アセット読み込み
    //=========================================
    public override void LoadAssets()
    {
        LoadAsset_GirlsHex();
        LoadAsset_RobotModel();
        LoadAsset_ArmsEffect();
        // Cores load their own hex, arms effects and buff popup but no robot model.
        for (int i = 0; i < mCoreUnit.Count; i++)
        {
            mCoreUnit[i].LoadAssets();
        }
    }


    protected override string RobotModelPath { get { return OriginData.RobotsToBossModelPath(Robot.RID, "Model/Boss/"); } }

}
