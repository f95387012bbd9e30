/*
 * Base class for projectiles that move themselves through a per-bullet task. Init copies launch
 * data from the firing weapon, places and aims the bullet at the muzzle, plays the muzzle flash
 * and then lets the subclass finish setup in Init_. Each tick the task calls Anyway, the current
 * PhaseFunc and LateAnyway. Subclasses start in BeforeHit and swap PhaseFunc to AfterHit or
 * AfterMiss, then call Stop to release the object. A static set of four target lists, indexed by
 * force, holds bullet targets that are registered through AddTarget and pruned of dead entries by
 * Run.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Move compares this against the angle that Homing turned this tick, in degrees: below it, the
    /// bullet counts as aligned.
    /// </summary>
    protected const float HOMING_CHK = 1f / 30f;  // 追跡追尾の判定は30fps
    /// <summary>
    /// Laser measures this from its muzzle and Decoy measures it from its own side's flag unit.
    /// </summary>
    protected const float MISS_DISTANCE = 50f;    // ミスするまでの距離

    /// <summary>
    /// One list per force, indexed by the FORCE value cast to int. Init must run before AddTarget
    /// or Run, which both index it directly.
    /// </summary>
    public static List<IBulletTarget>[] sTargets;


    public static void Init()
    {
        sTargets = new List<IBulletTarget>[4];
        for (int i_i = 0; i_i < 4; ++i_i)
        {
            sTargets[i_i] = new List<IBulletTarget>();
        }
    }
    public static void Delete()
    {
        if(sTargets != null)
        {
            for(int i_i=0;i_i<sTargets.Length;++i_i)
            {
                if(sTargets[i_i] != null)
                {
                    sTargets[i_i].Clear();
                    sTargets[i_i] = null;
                }
            }
            sTargets = null;
        }
    }

    public static void Run()
    {
        // Scans each list until the first null or dead entry. It then removes every such entry in
        // one call and stops scanning that list, because the list has just changed under the
        // index.
        foreach (List<IBulletTarget> _list in sTargets)
        {
            for (int i_i = 0; i_i < _list.Count; ++i_i)
            {
                if (_list[i_i] == null || _list[i_i].IsDead)
                {
                    _list.RemoveAll(delegate(IBulletTarget t) { return t == null || t.IsDead; });
                    break;
                }
            }
        }
    }

    public static void AddTarget(IBulletTarget target, FORCE force)
    {
        sTargets[(int)force].Add(target);
    }
    //---------------------------------------------------
    // Public
    //---------------------------------------------------
    public GameObject mGameObject { get; private set; }
    public Transform mTransform { get; private set; }

    //---------------------------------------------------
    // Protected
    //---------------------------------------------------
    protected System.Action PhaseFunc;

    protected Transform m_Muzzle; // マズルエフェクト生成位置
    /// <summary>
    /// Launch data set once per Init. Subclasses read these fields during their phases.
    /// </summary>
    protected ArmsUnit m_ArmsUnit { get; private set; }
    protected SpaceMap_Unit m_User { get; private set; }           // 発射元ユニット
    protected Transform m_HitMark { get; private set; }            // 追跡対象
    protected float m_SpdPerFrm { get; private set; }              // 弾速/フレーム
    public float m_HomingPerFrm;                                  // 追撃性能/フレーム
    /// <summary>
    /// Taken at launch, so every Damage call from this bullet uses the launch range, not the range
    /// at impact.
    /// </summary>
    private float m_Distance;                                 // ユーザー-目標間距離 ※ダメージ計算で使用するので先に取っておく

    protected GameObject m_MuzzleFlash;
    /// <summary>
    /// Made only on the first Init and kept afterwards, so a reused object is driven by a single
    /// task. OnDestroy clears it.
    /// </summary>
    private Garrimex.Task m_Task;
    /// <summary>
    /// Radius in virtual units. Zero means OnHit deals only the direct hit.
    /// </summary>
    private float m_ExplosionScale;    // 爆裂エフェクト＆ダメージの範囲

    //---------------------------------------------------
    // Property
    public FORCE Force { get { return m_User.GUnit.Force; } }
    public bool IsHoming { get; private set; }
    protected List<IBulletTarget> TargetList { get { return m_User.GUnit.Target; } }
    //---------------------------------------------------

    //===========================================================================
    // MainMethod
    //===========================================================================
    protected virtual void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;
    }


    public void Init(SpaceMap_Weapon _weapon)
    {
        m_ArmsUnit = _weapon.m_ArmsUnit;
        m_User = _weapon.m_User;
        m_Muzzle = _weapon.m_User.GetCurrentMuzzle();
        m_HitMark = _weapon.m_HitMark;
        // Each of the three rates below is converted once here, so the per-frame code only
        // multiplies by GameCalc.BattleSpeed.
        m_SpdPerFrm = GameCalc.GetBulletSpdPerFrame(m_ArmsUnit.Arms.BulletSpeed);
        m_ExplosionScale = GameCalc.RealToVirtual(m_ArmsUnit.Arms.mArmsSkills.BombRange());
        m_HomingPerFrm = GameCalc.GetHomingPerFrame(m_ArmsUnit.Arms.Homing);
        m_Distance = m_User.GUnit.Distance(m_ArmsUnit.Target.GUnit);

        // Set from the skill list alone. The turn rate m_HomingPerFrm can later drop to zero while
        // this stays true.
        IsHoming = m_ArmsUnit.Arms.mArmsSkills.CheckType<ArmsSkill_Homing>();

        // 以下フレーム毎の処理はタスクで行う
        PhaseFunc = BeforeHit;

        if (m_Task == null)
        {
            m_Task = new Garrimex.Task(Update_Main, Garrimex.Priority.USER_BATTLE_SPACE);
        }

        // Without a muzzle the weapon's own transform is the spawn point. The warning is skipped
        // for DEFENCE actions.
        if (m_Muzzle == null)
        {
            if (m_ArmsUnit.Arms.EffectActionData.ActionType != ACTION_TYPE.DEFENCE)
            {
                Debug.LogWarning("武器モデル「" + m_ArmsUnit.Arms.AID + "」にマズルがありません。");
            }
            m_Muzzle = _weapon.transform;
        }

        // 初期配置
        mTransform.position = m_Muzzle.position;
        if (m_User.GUnit is CoreUnit)
        {
            // コアはマズルの方向
            mTransform.forward = m_Muzzle.forward;
        }
        else
        {
            // 敵に向ける
            mTransform.LookAt(m_HitMark);
        }

        // アンチスナイプ
        if (_weapon.m_bAntiSnipe)
        {
            // Swings the heading 30 degrees around the bullet's up axis. Zeroing the turn rate
            // keeps CheckHoming from steering it back.
            mTransform.forward = Quaternion.AngleAxis(30, mTransform.up) * mTransform.forward;
            m_HomingPerFrm = 0f;  // 追尾なし
        }

        mTransform.localScale = Vector3.one;

        MuzzleEffect();

        // Runs last, so subclasses see the final position, heading and m_MuzzleFlash. Laser reads
        // the flash's particle duration.
        Init_(_weapon);
    }
    protected virtual void Init_(SpaceMap_Weapon _weapon) {}

    /// <summary>
    /// Calls OnDestroy directly to clear the task, so Update_Main stops as soon as the object is
    /// released.
    /// </summary>
    protected void Stop()
    {
        ResourceManager.Release(mGameObject);
        OnDestroy();
    }
    //===========================================================================
    // UnityMethod
    //===========================================================================
    private void OnDestroy()
    {
        if (m_Task != null)
        {
            m_Task.Clear(); m_Task = null;
        }
    }
    private void Update_Main()
    {
        Anyway();

        PhaseFunc();

        LateAnyway();
    }
    //===========================================================================
    // 各弾によって違う処理
    //===========================================================================
    protected virtual void Anyway() {}
    protected virtual void BeforeHit() {}
    protected virtual void AfterHit() {}   // 相手に当たった後
    protected virtual void AfterMiss() {}  // 相手をミスった後
    protected virtual void LateAnyway() {}
    //===========================================================================
    // 判定
    //===========================================================================
    /// <summary>
    /// 追尾可能かどうか
    /// </summary>
    protected bool CheckHoming(Vector3 muzzle_pos)
    {
        // Every failure path below also zeroes the turn rate, so once homing is lost it stays off
        // for the rest of the flight.
        if (m_HomingPerFrm <= 0f) return false;

        if (TargetList.Count == 0)
        {
            m_HomingPerFrm = 0f;
            return false;
        }

        if (m_HitMark == null)
        {
            m_HomingPerFrm = 0f;
            return false;
        }

        float _muzzle_trg = Vector3.Distance(muzzle_pos, m_HitMark.position);
        float _muzzle_mis = Vector3.Distance(muzzle_pos, mTransform.position);

        // A bullet now farther from the muzzle than the target is has passed it. For example,
        // muzzle to target 20 and muzzle to bullet 21 ends homing.
        if (_muzzle_mis > _muzzle_trg)
        {
            m_HomingPerFrm = 0f;
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// ホーミング処理
    /// 返り値：ホーミング量
    /// </summary>
    protected float Homing(bool bHoming)
    {
        // Turns the heading toward the hit mark around the axis given by the cross product, by at
        // most m_HomingPerFrm times BattleSpeed degrees. With the target 10 degrees off, a rate of
        // 3 and speed 1, it turns 3 and returns 3. Without homing it returns 0.
        float angle = 0f;
        if (bHoming)
        {
            Vector3 target_direction = m_HitMark.position - mTransform.position;

            angle = Vector3.Angle(mTransform.forward, target_direction);

            angle = Mathf.Min(angle, m_HomingPerFrm * GameCalc.BattleSpeed);

            Vector3 cross = Vector3.Cross(mTransform.forward, target_direction);
            mTransform.forward = Quaternion.AngleAxis(angle, cross) * mTransform.forward;
        }

        return angle;
    }

    protected virtual void Move(bool bHoming, float a, float spd_rate = 1f)
    {
        float _move_amt = m_SpdPerFrm * GameCalc.BattleSpeed * spd_rate;
        // Once homing has lined the bullet up, the step is cut to the remaining distance so it
        // lands on the mark instead of passing it. For example, a step of 2 with 1.2 left moves
        // 1.2.
        if (bHoming && a < HOMING_CHK)
        {
            float _dis = Vector3.Distance(mTransform.position, m_HitMark.position);
            _move_amt = Mathf.Min(_dis, _move_amt); // ぶつかって着弾弾制御
        }

        mTransform.position += mTransform.forward * _move_amt;
    }

    protected virtual void OnHit(IBulletTarget _target, Vector3 _hitpos)
    {
        // 直撃
        Damage(_target, _hitpos, false);

        // 爆裂があれば範囲ダメージ
        if (m_ExplosionScale > 0)
        {
            ExplosionEffect();
            // Splash damage reaches every other target in the attacker's target list whose hit
            // mark lies within the radius of the bullet's current position. The break limits each
            // target to one splash hit even if several of its marks are in range.
            foreach (IBulletTarget _tgt in TargetList)
            {
                if (_tgt != _target)
                {
                    foreach (Transform _mark in _tgt.HitMarks)
                    {
                        float _dis = Vector3.Distance(mTransform.position, _mark.position);
                        if (_dis < m_ExplosionScale)
                        {
                            Damage(_tgt, _mark.position, true);
                            break;
                        }
                    }
                }
            }
        }
    }
    protected virtual void OnMiss() { }

    protected virtual void MuzzleEffect()
    {
        m_MuzzleFlash = ResourceManager.CreateArmsEffect(m_ArmsUnit.MuzzleEffect);
        m_MuzzleFlash.transform.SetParent(m_Muzzle);
        m_MuzzleFlash.transform.localPosition = Vector3.zero;
        m_MuzzleFlash.transform.localEulerAngles = Vector3.zero;
        m_MuzzleFlash.transform.localScale = Vector3.one;
        // 寿命終了削除
        m_MuzzleFlash.AddComponent<EffectAutoDeleteEx>();
    }
    protected virtual void ExplosionEffect()
    {
        GameObject _explosion = ResourceManager.CreateArmsEffect(m_ArmsUnit.ExplosionEffect);
        _explosion.transform.position = mTransform.position;
        _explosion.transform.localEulerAngles = Vector3.zero;
        _explosion.transform.localScale = Vector3.one;
        // 寿命終了削除
        _explosion.AddComponent<EffectAutoDeleteEx>();
    }
    protected virtual void HitEffect(Vector3 hitpos)
    {
        GameObject _hit = ResourceManager.CreateArmsEffect(m_ArmsUnit.HitEffect);
        _hit.transform.position = hitpos;
        _hit.transform.forward = -mTransform.forward;
        // 寿命終了削除
        _hit.AddComponent<EffectAutoDeleteEx>();

        // The sound name NONE means no hit sound.
        if (m_ArmsUnit.HitSE != "NONE")
        {
			AudioPlayer.Play("Audio/SeBattle/" + m_ArmsUnit.HitSE, 128, 0.8f, false);
        }
    }

    // ダメージ
    private void Damage(IBulletTarget _target, Vector3 _hitpos, bool bRange)
    {
        if (_target != null)
        {
            HitEffect(_hitpos);

            // After the battle time runs out the hit effect still plays, but no damage is dealt.
            if (!Battle.IsTimeEnd)
            {
                _target.Damage(m_ArmsUnit.Arms, m_User.GUnit, m_Distance, WEAPON_TYPE.SUB, 1, true, bRange);
            }
        }
    }

}
