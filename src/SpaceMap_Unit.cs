/*
 * Represents a battle unit on the space map as a Unity component and acts as a bullet target that
 * turns hits into damage on its GirlsUnit. Create instantiates the shared prefab, attaches the
 * boss or normal subclass and calls Init; the subclasses build the model and hook in through
 * MainCoreDead, CheckSubstitute and CancelSubArms. Damage and CalcDamage share one pipeline:
 * redirect to a substitute, pick a damage rate by weapon type, then split the hit between shield
 * and body. Dead is the single death path and does its work only once, hiding the model, updating
 * battle-wide state and rolling item drops.
 */
using Dalrenex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpaceMap_Unit : MonoBehaviour, IBulletTarget
{
    /// <summary>
    /// Optional drop roll set from outside; Dead calls it with slot 0 and slot 1 and spawns an item
    /// box for each positive result, so when it is left null no unit drops anything.
    /// </summary>
    public static Func<GirlsUnit, int, int> ItemDropCheck;

    protected GirlsUnit m_GirlsUnit { get; private set; }
    public GameObject mGameObject { get; private set; }
    public Transform mTransform { get; private set; }
    public Transform m_Foot { get; private set; }
    public Transform m_Icon { get; protected set; }
    public Transform m_ShieldPos { get; protected set; }
    protected TrailRenderer m_Trail { get; private set; }

    private bool m_bDead;
    /// <summary>
    /// Index of the next muzzle to fire from; GetCurrentMuzzle advances it modulo the muzzle count.
    /// </summary>
    private int m_CurrentMuzzleNo;
    protected GameObject m_Robot;
    private Rigidbody m_Rigidbody;
    protected SkinnedMeshRenderer m_Renderer;
    protected Transform[] m_HitMark;

    public Animator m_Animator { get; protected set; }
    public ModelController m_ModelCtrl { get; protected set; }
    public SpaceMap_Weapon m_Weapon { get; protected set; }

    /// <summary>
    /// Filled by subclasses from transforms named like Muzzle00; it stays empty for bosses and in
    /// skip mode, and GetCurrentMuzzle then returns null.
    /// </summary>
    public List<Transform> m_Muzzle = new List<Transform>();

    public static SpaceMap_Unit Create(GirlsUnit g)
    {
        // The unit prefab is shared and the component type follows the runtime type of g; on an
        // active object AddComponent runs Awake at once, so the cached transforms exist before
        // Init.
        var obj = Instantiate(BattleActionData.Instance.m_SpaceMap_Unit);
        if (g is BossUnit)
            g.m_SpUnit = obj.AddComponent<SpaceMap_UnitBoss>();
        else
            g.m_SpUnit = obj.AddComponent<SpaceMap_UnitNormal>();
        // g.m_SpUnit is assigned first so that code reached from Init can find this unit through
        // g.
        g.m_SpUnit.Init(g);
        return g.m_SpUnit;
    }

    private void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;
        m_Rigidbody = GetComponent<Rigidbody>();
        // Foot is needed by SpaceMap_UnitNormal, which moves it to the mesh center.
        m_Foot = mTransform.FindChild((a) => a.name == "Foot");
        m_Trail = GetComponentInChildren<TrailRenderer>();
    }

    public virtual void Init(GirlsUnit g)
    {
        m_GirlsUnit = g;
    }

    protected void SettingTransform()
    {
        // Parents the unit to the map root at its initial map position and faces ForwardInit
        // around the battle's up axis; boss and normal units call this, cores do not.
        mTransform.SetParent(SpaceMap.GetGameObject().transform);
        mTransform.localPosition = m_GirlsUnit.MapPosInit;
        mTransform.forward = Quaternion.LookRotation(m_GirlsUnit.ForwardInit, Battle.WorldUp) * Vector3.forward;
    }

    private void LateUpdate()
    {
        // Clears velocity after each frame's updates so collisions between rigidbodies leave no
        // drift.
        if (m_Rigidbody != null)
            m_Rigidbody.velocity = Vector3.zero;
    }

    public ModelAttach m_ModelAttach
    {
        // Attachment slot 1 of the model controller; null for units without a controller, which
        // covers bosses, cores and normal units created in skip mode.
        get { return m_ModelCtrl != null ? m_ModelCtrl.Attach[1] : null; }
    }

    protected virtual void MainCoreDead(bool bExplosion) { }
    protected virtual bool CheckSubstitute(out GirlsUnit substitute)
    {
        substitute = null;
        return false;
    }

    public virtual void CancelSubArms()
    {
        if (m_Weapon != null)
            m_Weapon.OnDestroy();
    }

    public Transform GetCurrentMuzzle()
    {
        Transform muzzle = null;
        if (m_Muzzle.Count > 0)
        {
            // Round robin: with three muzzles, successive calls return indices 0, 1, 2, 0.
            muzzle = m_Muzzle[m_CurrentMuzzleNo];
            m_CurrentMuzzleNo = (m_CurrentMuzzleNo + 1) % m_Muzzle.Count;
        }
        return muzzle;
    }

    public void SetTrailVisible(bool visible)
    {
        if (m_Trail != null)
            m_Trail.gameObject.SetActive(visible);
    }

    public void MeshActive(bool active)
    {
        if (m_Renderer != null)
            m_Renderer.gameObject.SetActive(active);
    }

    private void CreateExplosionEffect(bool bExplosion)
    {
        if (Battle.IsSkipMode)
            return;
        // Only the main explosion effect exists here, and only when bExplosion is set.
        if (bExplosion)
        {
            var obj = ResourceManager.Create("Model/Effect/ExplosionMain");
            obj.transform.position = mTransform.position;
            obj.AddComponent<EffectAutoDeleteEx>();
        }
    }

    private void CreateShieldEffect()
    {
        if (Battle.IsSkipMode)
            return;
        // The effect comes from the defender's own arms unit and is parented to this unit so it
        // follows it.
        var effect = ResourceManager.CreateArmsEffect(m_GirlsUnit.m_ArmsUnit.HitEffect);
        effect.transform.SetParent(mTransform);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localEulerAngles = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        effect.AddComponent<EffectAutoDeleteEx>();
    }

    private void CreateItemBox(int drop)
    {
        if (Battle.IsSkipMode)
            return;
        if (drop > 0)
            ItemBox.Create(mGameObject, drop);
    }

    private void PlayHitSe()
    {
        if (Battle.IsSkipMode)
            return;
        // A HitSE of NONE means no sound.
        if (m_GirlsUnit.m_ArmsUnit.HitSE != "NONE")
            AudioPlayer.Play("Audio/SeBattle/" + m_GirlsUnit.m_ArmsUnit.HitSE, 128, 0.8f, false);
    }

    private void PlaySubArmsDead()
    {
        // Reached after a hit killed this unit in main mode; in skip mode the death is silent and
        // the reserve change is requested directly.
        if (Battle.IsSkipMode)
        {
            Dead(false);
            Battle.ReserveChange();
            return;
        }
        // The scripted death sequence runs for ally units, for cores, or when no other living unit
        // of the same force remains, such as the last enemy, and every unit's active sub-arms
        // weapon is cancelled first; any other enemy simply explodes.
        if (m_GirlsUnit.Force == FORCE.ALLY || this is SpaceMap_UnitCore || !GameCalc.UnitEntry.Exists((a) => { return a != m_GirlsUnit && a.Force == m_GirlsUnit.Force && !a.IsDead; }))
        {
            foreach (var unit in GameCalc.UnitEntry)
                unit.m_SpUnit.CancelSubArms();
            Battle.PlaySubArmsDead(this);
        }
        else
            Dead(true);
    }

    public void Dead(bool bExplosion = true)
    {
        if (!IsDead)
        {
            // The flag is set before anything else, so the cascade from MainCoreDead, which calls
            // Dead on sibling cores and the boss, cannot re-enter this unit.
            m_bDead = true;
            CreateExplosionEffect(bExplosion);
            m_Robot.SetActive(false);
            if (m_Renderer != null)
                m_Renderer.gameObject.SetActive(false);
            // The trail hangs under the robot model, so it is moved to the map root to stay active
            // when the robot is hidden.
            if (m_Trail != null)
                m_Trail.transform.SetParent(SpaceMap.GetGameObject().transform);

            MainCoreDead(bExplosion);

            foreach (var unit in GameCalc.UnitEntry)
            {
                // System amp is recomputed for every unit in the entry list after any death.
                unit.Robot.mGGearSkills.CalcSystemAmp(unit);
            }
            // The hate AI of the opposing force recalculates once this unit is gone.
            Battle.GetHateAI(m_GirlsUnit.EnemyForce).RecalcHateDown();

            // Drops only for enemies whose HP actually reached zero, so a unit killed through the
            // core cascade with HP left drops nothing.
            if (m_GirlsUnit.Force == FORCE.ENEMY 
                && m_GirlsUnit.Robot.HpNow <= 0
                && ItemDropCheck != null
            )
            {
                var drop1 = ItemDropCheck(m_GirlsUnit, 0);
                var drop2 = ItemDropCheck(m_GirlsUnit, 1);
                CreateItemBox(drop1);
                CreateItemBox(drop2);
            }
        }
    }

    public bool IsDecoy { get { return false; } }
    public bool IsDead { get { return m_bDead; } }

    public int Damage(HoldArms arms, GirlsUnit attacker, float distance, WEAPON_TYPE weapon_type, int link_num, bool bKnockback, bool bRange)
    {
        // Carries the body damage that is finally applied and returned.
        int deadPoint = 0;
        // A dead target absorbs nothing and returns 0.
        if (m_GirlsUnit.IsDead)
            return 0;

        GirlsUnit substitute;
        if (CheckSubstitute(out substitute))
            return substitute.m_SpUnit.Damage(arms, attacker, distance, weapon_type, link_num, bKnockback, bRange);

        if (arms is HoldArmsSp)
            weapon_type = WEAPON_TYPE.NONE;

        float power = 1f;
        switch (weapon_type)
        {
            case WEAPON_TYPE.NONE:
                power = GameCalc.MainDamagePer();
                break;
            case WEAPON_TYPE.MAIN:
                power = GameCalc.MainDamagePer();
                m_GirlsUnit.AddMainHit();
                break;
            case WEAPON_TYPE.SUB:
                power = GameCalc.SubDamagePer(arms, attacker, m_GirlsUnit, distance);
                m_GirlsUnit.AddSubHit();
                break;
        }
        bool noshield = true;
        var KnockBack = 0;
        // Shielded hit: damage goes to the shield and KnockBack takes the shield arms' value,
        // while an unshielded hit keeps 0.
        if (GameCalc.ShieldCheck(arms, m_GirlsUnit))
        {
            CreateShieldEffect();
            PlayHitSe();

            noshield = false;
            KnockBack = m_GirlsUnit.SubArms.KnockBack;
            var dmg = GameCalc.CalcDamage(weapon_type, arms, attacker, m_GirlsUnit, power, distance, link_num, bRange, true);
            m_GirlsUnit.ShieldDamage(dmg);
            // A broken shield switches the model to arms slot -1.
            if (m_GirlsUnit.IsShieldBreak && m_ModelCtrl != null)
                m_ModelCtrl.ArmsNo = -1;
            // Massiveness may set deadPoint and, when it returns true, lets body damage through as
            // well.
            if (arms.mArmsSkills.Massiveness(dmg, ref deadPoint))
                noshield = true;
        }
        else
        {
            noshield = true;
            deadPoint = GameCalc.CalcDamage(weapon_type, arms, attacker, m_GirlsUnit, power, distance, link_num, bRange, false);
        }
        if (noshield)
        {
            var no_suicide_effect = true;
            // Tutorial mode passes false for the suicide-effect flag.
            if (UserData.Root.IsTutorial)
                no_suicide_effect = false;
            // The unit's own damage result replaces deadPoint and becomes the return value.
            deadPoint = m_GirlsUnit.Damage(deadPoint, attacker, arms, no_suicide_effect);
        }

        // Gauge is credited whether or not the hit killed.
        Battle.AddSpGauge(attacker, arms, weapon_type, bRange);
        if (m_GirlsUnit.IsDead)
        {
            if(Battle.IsMainMode)
                PlaySubArmsDead();
        }
        else
        {
            if (bKnockback)
            {
                // The push runs from attacker to target: attacker at (0,0,0) and target at (3,0,4)
                // give direction (0.6,0,0.8), scaled by KnockBackLength.
                var vec = (m_GirlsUnit.MapPos - attacker.MapPos).normalized * GameCalc.KnockBackLength(arms, KnockBack, power);
                m_GirlsUnit.KnockBackSet(vec);
            }
        }
        return deadPoint;
    }

    /// <summary>
    /// Computes hit damage without applying it, though it still adds SP gauge. A -1 in body_dmg or
    /// shield_dmg means that part takes no damage, and defender reports the unit that would be hit,
    /// following substitutes.
    /// </summary>
    public void CalcDamage(HoldArms arms, GirlsUnit attacker, float distance, int link_num, bool bRange, out IBulletTarget defender, out int body_dmg, out int shield_dmg)
    {
        defender = this;
        body_dmg = -1;
        shield_dmg = -1;
        if (m_GirlsUnit.IsDead)
            return;

        GirlsUnit substitute;
        if (CheckSubstitute(out substitute))
        {
            substitute.m_SpUnit.CalcDamage(arms, attacker, distance, link_num, bRange, out defender, out body_dmg, out shield_dmg);
            return;
        }

        // Always evaluated as a main weapon hit.
        var power = GameCalc.MainDamagePer();
        if (GameCalc.ShieldCheck(arms, m_GirlsUnit))
        {
            shield_dmg = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, arms, attacker, m_GirlsUnit, power, distance, link_num, bRange, true);
            var pointDead = 0;
            if (arms.mArmsSkills.Massiveness(shield_dmg, ref pointDead))
                body_dmg = pointDead;
        }
        else
        {
            body_dmg = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, arms, attacker, m_GirlsUnit, power, distance, link_num, bRange, false);
        }

        Battle.AddSpGauge(attacker, arms, WEAPON_TYPE.MAIN, bRange);
    }

    public GirlsUnit GUnit { get { return m_GirlsUnit; } }

    public GameObject Robot { get { return m_Robot; } }
    public Transform[] HitMarks { get { return m_HitMark; } }
}
