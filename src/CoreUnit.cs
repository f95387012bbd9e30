/*
 * A stationary boss part that fights as its own unit but shares the boss's state. Its score
 * properties read and write the boss's, the damage it takes is passed on to the boss, and its
 * formation position is the boss's; it neither moves nor rotates. GetSubstitute picks a living
 * core from its substitute list. During main-target search, a ready core may hand its main arms to
 * the boss on a coin flip when the boss has none ready.
 */
using System.Collections.Generic;
using UnityEngine;

//=========================================
//バトルに参加するボスコアユニットクラス
//=========================================
public class CoreUnit : GirlsUnit
{
    //=========================================
    //コンストラクタ
    //=========================================
    public CoreUnit(BossUnit boss, int unitNo, HoldGirl girl, HoldRobot_Boss.Core robot, HoldArms[] arms) : base(boss.Force, unitNo, girl, robot, arms)
    {
        // FlagShip is the owning boss; the score, damage, heat and formation overrides all go
        // through it.
        FlagShip = boss;

        //バフ・デバフは効かない
        m_KnockBack = null;
        m_Avoid = null;
    }
    

    //コアアイコン非表示
    protected override void Disp_Face(float x, float y)
    {
    }

    // メインコアか？
	public bool IsMain { get { return OriginData.RobotsBossParts[this.Robot.RID].MainCore; } }

    /// <summary>
    /// Score setters forward to the flagship so damage and destroy points accumulate on the boss,
    /// and getters read the flagship's values too.
    /// </summary>
    public override int DamageAlly { get { return FlagShip.DamageAlly; } set { FlagShip.DamageAlly = value; } }
    public override int DamageEnemy { get { return FlagShip.DamageEnemy; } set { FlagShip.DamageEnemy = value; } }
    public override int DestroyPoint { get { return FlagShip.DestroyPoint; } set { FlagShip.DestroyPoint = value; } }
    /// <summary>
    /// Destroying the main core is worth 100, any other core 40.
    /// </summary>
    protected override int AddDestroyPoint { get { return IsMain ? 100 : 40; } }

    public override void BattleReady(Vector3 _flagpos, Vector2 _locpos, Vector3 _forward, FlagUnit _enemyFlag)
    {
		// Only the enemy flag is kept; the core takes its position and formation from the boss.
		this.m_EnemyFlag = _enemyFlag;
    }

    //=========================================
    //代わりに狙われる他のコア
    //=========================================
    private List<CoreUnit> mSubstitute = new List<CoreUnit>();
    public void SetSubstitute(List<CoreUnit> coreList)
    {
        //初期化
        mSubstitute.Clear();

        //追加
        mSubstitute.AddRange(coreList);
        // Keeps a core only when its PreventTarget equals this core's RID, e.g. with this RID 5,
        // cores whose PreventTarget is 5 remain.
        mSubstitute.RemoveAll(c => !(Robot.RID == OriginData.RobotsBossParts[c.Robot.RID].PreventTarget));
    }

    public bool GetSubstitute(out GirlsUnit substitute)
    {
        // Dead substitutes are pruned from the list for good, and a living one is chosen
        // uniformly. With none left it returns false and hands back this core.
        mSubstitute.RemoveAll(a => a.IsDead);
        if (mSubstitute.Count > 0)
        {
            substitute = mSubstitute[Random.Range(0, mSubstitute.Count)];
            return true;
        }
        substitute = this;
        return false;
    }

    //=========================================
    //ダメージ取得
    //=========================================
    public override int Damage(int value, GirlsUnit attacker, HoldArms arms, bool bBreak)
    {
        // The core's own damage result becomes the value passed to the boss, and the boss's result
        // is returned.
        int dmg = base.Damage(value, attacker, arms, bBreak);
        return FlagShip.Damage(dmg, attacker, arms, bBreak);
    }

    protected override int HeatDamage()
    {
        // Heat damage lands on the boss's robot, never with break.
        return FlagShip.Robot.Damage(base.HeatDamage(), false);
    }

    public override Vector3 GetFormationPos()
    {
        return FlagShip.GetFormationPos();
    }


    #region Routine

    //=========================================
    //メインターゲット捜索
    //=========================================
    protected override void Routine_MainFind()
    {
        base.Routine_MainFind();

        // Integer Random.Range(0, 2) returns 0 or 1, so this is a 50% chance. Once a core claims,
        // the boss is ready, which blocks further claims until BossUnit.Update resets it.
        if (IsMainArmsReady && !FlagShip.IsMainArmsReady && Random.Range(0, 2) > 0)
        {
            (FlagShip as BossUnit).SetMainArms(this);
        }
    }

    //=========================================
    //武装射撃
    //=========================================
    protected override void Routine_SubAttack()
    {
        // A missing or dead target is cleared and the action of routine slot 1 is reset instead of
        // firing.
        if (SubArmsTarget == null || SubArmsTarget.IsDead)
        {
            SubArmsTarget = null;
            RoutineList[1].ResetAction();
            return;
        }

        SetWeapon();
        SubArmsTarget.GUnit.Hitter = this;
        RoutineList[1].SetAction(Routine_SubWaitAction);
    }


    //=========================================
    //移動しない
    //=========================================
    protected override void Routine_Move()
    {
    }

    //=========================================
    //回転しない
    //=========================================
    protected override void Routine_Rotate()
    {
    }
    #endregion


    //=========================================
    //アセット読み込み
    //=========================================
    public override void LoadAssets()
    {
        // No robot model is loaded; the core's display comes from the boss model through
        // SetCoreUnit.
        LoadAsset_GirlsHex();
        LoadAsset_ArmsEffect();
        m_UIBuffPopup.Load();
    }
}
