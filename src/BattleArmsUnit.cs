/*
 * Builds weapon-skill objects from skill ID strings and wraps a held weapon for firing in battle.
 * Each ArmsSkill subclass overrides one or two virtual hooks, and the base versions return neutral
 * values (0, false, 1f or nothing), so battle code can query every hook on any skill. Results come
 * from opt, and sometimes optstr or mArms, which callers set after a factory call. ArmsUnit pairs
 * a HoldArms with its user, reads effect and sound names from OriginData.ArmEffects, and resolves
 * a bullet type by reflection. Static delegate arrays choose how a unit is built and whom it
 * targets by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArmsSkill
{
    /// <summary>
    /// Each lookup returns a fresh instance, and the lambdas set no fields. Several IDs share a
    /// class (P_BULLET/CUT, AP/PENETRATION, the three bombs), and some map to plain ArmsSkill with
    /// all hooks neutral. A Buff time of -1f means the duration is taken from opt. AntiBuff
    /// arguments are compared with the Factor of the buff's source skill, not with its ID.
    /// </summary>
    public static Dictionary<string, Func<ArmsSkill>> Create = new Dictionary<string, Func<ArmsSkill>>{
		{"NONE",             () => new ArmsSkill()},
		{"P_BULLET",         () => new ArmsSkill_DamagePlusToSheild()},
		{"E_BULLET",         () => new ArmsSkill()},
		{"G_BULLET",         () => new ArmsSkill()},
		{"HE",               () => new ArmsSkill_HE()},
		{"LASER",            () => new ArmsSkill_Laser()},
		{"AP",               () => new ArmsSkill_ArmorDown()},
		{"SHOCK",            () => new ArmsSkill_Shock()},
		{"P_BOMB",           () => new ArmsSkill_Bomb()},
		{"E_BOMB",           () => new ArmsSkill_Bomb()},
		{"G_BOMB",           () => new ArmsSkill_Bomb()},
		{"BIT",              () => new ArmsSkill_Bit()},
		{"CUT",              () => new ArmsSkill_DamagePlusToSheild()},
		{"PENETRATION",      () => new ArmsSkill_ArmorDown()},
		{"MASSIVENESS",      () => new ArmsSkill_Massiveness()},
		{"ANTI_BOSS",        () => new ArmsSkill_DamagePlusBoss()},
		{"ANTI_BOSS_EXTRA",  () => new ArmsSkill_DamagePlusBossEx()},
		{"HEADSHOT",         () => new ArmsSkill_DamagePlusHeadShot()},
		{"GCOMP",            () => new ArmsSkill_Gcomp()},
		{"HOMING",           () => new ArmsSkill_Homing()},
		{"SNIPE",            () => new ArmsSkill_HitPlusSnipe()},
		{"DIFFUSION",        () => new ArmsSkill_Diffusion()},
		{"SEARCH_UP",        () => new ArmsSkill_SearchUp()},
		{"RADAR",            () => new ArmsSkill_Buff(BUFFER.HIT_UP, 5f)},
		{"ANTI_RADAR",       () => new ArmsSkill_AntiBuff("RADAR")},
		{"DEF_UP",           () => new ArmsSkill_Buff(BUFFER.DEF_UP, 5f)},
		{"ANTI_P_BOMB",      () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_P, 10f)},
		{"ANTI_E_BOMB",      () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_E, 10f)},
		{"ANTI_G_BOMB",      () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_G, 10f)},
		{"P_AMP",            () => new ArmsSkill_Buff(BUFFER.DMG_UP_P, 10f)},
		{"E_AMP",            () => new ArmsSkill_Buff(BUFFER.DMG_UP_E, 10f)},
		{"G_AMP",            () => new ArmsSkill_Buff(BUFFER.DMG_UP_G, 10f)},
		{"RELOAD_UP",        () => new ArmsSkill_Buff(BUFFER.RELOAD_UP, 10f)},
		{"ANTI_AMP",         () => new ArmsSkill_AntiBuff("P_AMP", "E_AMP", "G_AMP")},

		{"DECOY",            () => new ArmsSkill_Decoy()},
		{"JAMMING",          () => new ArmsSkill_Debuff(BUFFER.HIT_DOWN, 20f)},
		{"HEAT",             () => new ArmsSkill_AddStatus(BUFFER.HEAT)},
		{"SYSTEM_ERROR",     () => new ArmsSkill_AddStatus(BUFFER.SYSERROR)},
		{"NOISE",            () => new ArmsSkill_AddStatus(BUFFER.NOISE)},
		{"FEAR",             () => new ArmsSkill_AddStatus(BUFFER.FEAR)},
		{"DEF_DOWN",         () => new ArmsSkill_AddStatus(BUFFER.DEF_DOWN)},
		{"CHAFF",            () => new ArmsSkill_Chaff()},
		{"CHAFF_ALL",        () => new ArmsSkill_ChaffAll()},
		{"ANTI_SNIPE",       () => new ArmsSkill_AntiSnipe()},

		{"P_SHIELD",         () => new ArmsSkill_PShield()},
		{"E_SHIELD",         () => new ArmsSkill_EShield()},
		{"G_SHIELD",         () => new ArmsSkill_GShield()},
		{"B_SHIELD",         () => new ArmsSkill_BShield()},

		{"ANTI_P",           () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_P, 15f)},
		{"ANTI_E",           () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_E, 15f)},
		{"ANTI_G",           () => new ArmsSkill_Buff(BUFFER.DMG_DOWN_G, 15f)},
		{"RESIST_P",         () => new ArmsSkill_Buff(BUFFER.DMG_NONE_P, -1f)},
		{"RESIST_E",         () => new ArmsSkill_Buff(BUFFER.DMG_NONE_E, -1f)},
		{"RESIST_G",         () => new ArmsSkill_Buff(BUFFER.DMG_NONE_G, -1f)},
		{"GUTS",             () => new ArmsSkill_Buff(BUFFER.GUTS, -1f)},
		{"ANTI_GUTS",        () => new ArmsSkill_AntiBuff("GUTS")},
		{"ANTI_RESIST_P",    () => new ArmsSkill_AntiBuff("ANTI_P")},
		{"ANTI_RESIST_E",    () => new ArmsSkill_AntiBuff("ANTI_E")},
		{"ANTI_RESIST_G",    () => new ArmsSkill_AntiBuff("ANTI_G")},
		{"ANTI_RESIST_ALL",  () => new ArmsSkill_AntiBuff("ANTI_P", "ANTI_E", "ANTI_G")},
	};

    /// <summary>
    /// Read as a percent by the random rolls and the 0.01 multipliers, but as a raw amount by
    /// KnockBackPlus, BombRange, Gcomp, HitPlus, Diffusion and SearchUp, and as a duration by
    /// AddStatus and by buffs built with a negative time.
    /// </summary>
    public int opt;
    /// <summary>
    /// Only DamagePlusBossEx reads this, comparing it with the defender's boss model name.
    /// </summary>
    public string optstr;
    /// <summary>
    /// Key into OriginData.ArmSkills; AntiBuff reads it through a buff's mSkill to get the source
    /// skill's Factor.
    /// </summary>
    public string SkillID;
    /// <summary>
    /// Laser and HeadShot read RangeCrt and RangeMax from this, so it must be set before those
    /// hooks run.
    /// </summary>
    public HoldArms mArms;

    /// <summary>
    /// Matches subclasses too, so CheckType&lt;ArmsSkill_Chaff&gt;() is also true for
    /// ArmsSkill_ChaffAll; marker classes with no overrides, such as Bit, Homing and Decoy, can
    /// only be detected this way.
    /// </summary>
    public bool CheckType<T>() where T : ArmsSkill
    {
        return this is T;
    }

    public virtual int DamagePlusToSheild(int base_dmg)
    {
        return 0;
    }

    /// <summary>
    /// The return value says whether the skill applied; the bonus is added to the caller's running
    /// total through the ref argument.
    /// </summary>
    public virtual bool Massiveness(int base_dmg, ref int massiveness_dmg)
    {
        return false;
    }

    public virtual int DamagePlus(int base_dmg, GirlsUnit defender, float distance)
    {
        return 0;
    }

    public virtual bool IsCritical()
    {
        return false;
    }

    public virtual float AtkPlus(float distance)
    {
        return 0;
    }

    public virtual float ArmorDown()
    {
        return 0;
    }

    public virtual int KnockBackPlus()
    {
        return 0;
    }

    public virtual int BombRange()
    {
        return 0;
    }

    public virtual int Gcomp()
    {
        return 0;
    }

    public virtual int HitPlus(float distance)
    {
        return 0;
    }

    public virtual int SearchUp()
    {
        return 0;
    }

    public virtual int Diffusion()
    {
        return 0;
    }

    /// <summary>
    /// Buff applies its effect in OnSupport01; Debuff and AntiBuff act in OnSupport02.
    /// </summary>
    public virtual void OnSupport01(IBulletTarget target)
    {

    }

    public virtual void OnSupport02(IBulletTarget target)
    {

    }

    public virtual bool CheckAntiBuff(GirlsUnit user)
    {
        return false;
    }

    public virtual void AddStatus(GirlsUnit target)
    {

    }

    public virtual bool CheckChaff() { return false; }

    public virtual bool CheckAntiSnipe() { return false; }

    /// <summary>
    /// Returns a damage multiplier, where 1f leaves damage unchanged.
    /// </summary>
    public virtual float ShieldDamageDown(ELEMENT_TYPE element)
    {
        return 1f;
    }

    public virtual bool IsMultiHit()
    {
        return false;
    }

    public virtual bool CheckShieldBit()
    {
        return false;
    }
}

public class ArmsSkill_DamagePlusToSheild : ArmsSkill
{
    public override int DamagePlusToSheild(int base_dmg)
    {
        // With base_dmg 200 and opt 30, the product 200 * 30 * 0.01 = 60 is passed to
        // GameCalc.RoundToInt100.
        return GameCalc.RoundToInt100(base_dmg * opt * 0.01f);
    }
}

public class ArmsSkill_HE : ArmsSkill
{
    public override bool IsCritical()
    {
        // The int Range(0, 100) yields 0 to 99, so opt 25 gives a 25% chance, opt 0 or less never
        // succeeds, and 100 or more always does.
        return UnityEngine.Random.Range(0, 100) < opt;
    }
}

public class ArmsSkill_Laser : ArmsSkill
{
    public override float AtkPlus(float distance)
    {
        // Attack falls off linearly from 0 at RangeCrt to -0.5 at RangeMax. If the two ranges are
        // equal, the early returns catch every distance, so the division below never sees a zero
        // width.
        if (distance <= mArms.RangeCrt) return 0;
        if (distance >= mArms.RangeMax) return -0.5f;

        // Width of one percent step. With RangeCrt 100 and RangeMax 600, dist is 10; distance 350
        // gives r 250 and a result of -(25 * 0.01) = -0.25.
        float dist = (mArms.RangeMax - mArms.RangeCrt) / 50f;
        float r = distance - mArms.RangeCrt;

        return -(r / dist * 0.01f);
    }
}

public class ArmsSkill_ArmorDown : ArmsSkill
{
    public override float ArmorDown()
    {
        // opt 20 gives 0.2.
        return opt * 0.01f;
    }
}

public class ArmsSkill_Shock : ArmsSkill
{
    public override int KnockBackPlus()
    {
        return opt;
    }
}

public class ArmsSkill_Bomb : ArmsSkill
{
    public override int BombRange()
    {
        return opt;
    }

    /// <summary>
    /// True for both Bomb and Diffusion, the skills that also report an area through BombRange or
    /// Diffusion.
    /// </summary>
    public override bool IsMultiHit()
    {
        return true;
    }
}

public class ArmsSkill_Bit : ArmsSkill
{

}

public class ArmsSkill_Massiveness : ArmsSkill
{
    public override bool Massiveness(int base_dmg, ref int massiveness_dmg)
    {
        // Adds to the accumulated value instead of replacing it, and always reports that it
        // applied.
        massiveness_dmg += GameCalc.RoundToInt100(base_dmg * opt * 0.01f);
        return true;
    }
}

public class ArmsSkill_DamagePlusBoss : ArmsSkill
{
    public override int DamagePlus(int base_dmg, GirlsUnit defender, float distance)
    {
        // The bonus applies only to BossUnit or CoreUnit defenders; any other defender gets 0.
        return defender is BossUnit || defender is CoreUnit ? GameCalc.RoundToInt100(base_dmg * opt * 0.01f) : 0;
    }
}

public class ArmsSkill_DamagePlusBossEx : ArmsSkill
{
    public override int DamagePlus(int base_dmg, GirlsUnit defender, float distance)
    {
        if (defender is BossUnit || defender is CoreUnit)
        {
            // The boss entry is found through the RID of the defender's flagship robot, and the
            // bonus applies only when its Model equals optstr.
            string model_name = OriginData.RobotsBoss[defender.FlagShip.Robot.RID].Model;
            return model_name == optstr ? GameCalc.RoundToInt100(base_dmg * opt * 0.01f) : 0;
        }

        return 0;
    }
}

public class ArmsSkill_DamagePlusHeadShot : ArmsSkill
{
    public override int DamagePlus(int base_dmg, GirlsUnit defender, float distance)
    {
        // Distance is passed through GameCalc.VirtualToReal before comparing with RangeCrt, while
        // Laser compares the raw distance.
        return GameCalc.VirtualToReal(distance) < mArms.RangeCrt ? GameCalc.RoundToInt100(base_dmg * opt * 0.01f) : 0;
    }
}

public class ArmsSkill_Gcomp : ArmsSkill
{
    public override int Gcomp()
    {
        return opt;
    }
}

public class ArmsSkill_Homing : ArmsSkill
{

}

public class ArmsSkill_HitPlusSnipe : ArmsSkill
{
    public override int HitPlus(float distance)
    {
        // The hit bonus applies only when GameCalc.GetRangeType classes the distance as FAR.
        return GameCalc.GetRangeType(distance) == MOVE_TYPE.FAR ? opt : 0;
    }
}

public class ArmsSkill_Diffusion : ArmsSkill
{
    public override int Diffusion()
    {
        return opt;
    }

    public override bool IsMultiHit()
    {
        return true;
    }
}

public class ArmsSkill_SearchUp : ArmsSkill
{
    public override int SearchUp()
    {
        return opt;
    }
}

public class ArmsSkill_Buff : ArmsSkill
{
    public float mTime;
    /// <summary>
    /// Extra seconds added to every buff this skill creates; nothing here sets it.
    /// </summary>
    public float mAddTime;

    public ArmsSkill_Buff(BUFFER buff_type, float time)
    {
        mBuffType = buff_type;
        mTime = time;
    }

    public BUFFER mBuffType
    {
        get; private set;
    }

    public override void OnSupport01(IBulletTarget target)
    {
        if (target != null && target.GUnit != null && target.GUnit.m_Buffs != null)
        {
            Buff buff = Buff.Create[mBuffType]();
            // This back-reference is what lets AntiBuff trace a buff to the SkillID that created
            // it.
            buff.mSkill = this;
            // A negative time switches the duration to opt: RESIST_P with opt 30 lasts 30 plus
            // mAddTime, while RADAR lasts 5 plus mAddTime.
            buff.mTime = mTime < 0 ? opt : mTime;
            buff.mTime += mAddTime;

            target.GUnit.m_Buffs.Add(buff);
        }
    }
}

public class ArmsSkill_Debuff : ArmsSkill_Buff
{
    public ArmsSkill_Debuff(BUFFER buff_type, float time) : base(buff_type, time)
    {

    }

    public override void OnSupport01(IBulletTarget target)
    {
        // 攻撃時に付与するデバフは無い
    }

    public override void OnSupport02(IBulletTarget target)
    {
        // Calls the base implementation so the buff is applied on the second hook, since this
        // class's own OnSupport01 does nothing.
        base.OnSupport01(target);
    }
}

public class ArmsSkill_AntiBuff : ArmsSkill
{
    private string[] mSkillFactor;

    public ArmsSkill_AntiBuff(params string[] skillFactor)
    {
        mSkillFactor = skillFactor;
    }

    public override void OnSupport02(IBulletTarget target)
    {
        if (target.GUnit.m_Buffs != null)
        {
            // Removes every buff whose source skill's Factor matches any listed factor, so
            // ANTI_AMP strips buffs from any skill whose Factor is P_AMP, E_AMP or G_AMP.
            target.GUnit.m_Buffs.RemoveAll(((Buff a) =>
            {
                return Contains(a.mSkill.SkillID);
            }));
        }
    }

    public override bool CheckAntiBuff(GirlsUnit user)
    {
        // Rolls only when no sub-target is set yet. On success it picks the first unit in
        // user.Target holding a matching buff, and Find yields null if none does. The result is
        // true whenever a sub-target exists, including one set before this call.
        if (user.SubArmsTarget == null && UnityEngine.Random.Range(0, 100) < opt)
        {
            user.SubArmsTarget = user.Target
                .Find(a => a.GUnit.m_Buffs != null && a.GUnit.m_Buffs.Exists(b => Contains(b.mSkill.SkillID)));
        }

        return user.SubArmsTarget != null;
    }

    private bool Contains(string armsSkillId)
    {
        // Looks up the skill's data by ID and tests its Factor against each entry in mSkillFactor.
        return Array.Exists(mSkillFactor, a => a == OriginData.ArmSkills[armsSkillId].Factor);
    }
}

public class ArmsSkill_Decoy : ArmsSkill
{
}

/// <summary>状態異常の付与</summary>
public class ArmsSkill_AddStatus : ArmsSkill
{
    private BUFFER mBadStatusType;

    public ArmsSkill_AddStatus(BUFFER bad_status_type)
    {
        mBadStatusType = bad_status_type;
    }

    public override void AddStatus(GirlsUnit target)
    {
        // Duration comes from opt. The status is also recorded in m_DispBuff and shown through the
        // buff popup.
        target.SetBadStatusTime(mBadStatusType, opt);

        target.m_DispBuff.Add(mBadStatusType, 0);
        target.m_UIBuffPopup.SetBuff(mBadStatusType);
    }
}

public class ArmsSkill_Chaff : ArmsSkill
{
    /// <summary>
    /// ChaffAll inherits this same percent roll unchanged.
    /// </summary>
    public override bool CheckChaff() { return UnityEngine.Random.Range(0, 100) < opt; }
}

public class ArmsSkill_ChaffAll : ArmsSkill_Chaff
{

}

public class ArmsSkill_AntiSnipe : ArmsSkill
{
    public override bool CheckAntiSnipe() { return UnityEngine.Random.Range(0, 100) < opt; }
}

public class ArmsSkill_PShield : ArmsSkill
{
    public override float ShieldDamageDown(ELEMENT_TYPE element)
    {
        // For physical damage, opt 30 gives 0.7 and opt 100 gives 0; other elements pass through
        // at 1f. EShield and GShield follow the same rule for their own elements.
        return element == ELEMENT_TYPE.PHYSICAL ? (100 - opt) * 0.01f : 1f;
    }
}

public class ArmsSkill_EShield : ArmsSkill
{
    public override float ShieldDamageDown(ELEMENT_TYPE element)
    {
        return element == ELEMENT_TYPE.ENERGY ? (100 - opt) * 0.01f : 1f;
    }
}

public class ArmsSkill_GShield : ArmsSkill
{
    public override float ShieldDamageDown(ELEMENT_TYPE element)
    {
        return element == ELEMENT_TYPE.GRAVITON ? (100 - opt) * 0.01f : 1f;
    }
}

public class ArmsSkill_BShield : ArmsSkill
{
    public override bool CheckShieldBit()
    {
        // A percent roll on opt, the same as HE, Chaff and AntiSnipe.
        return UnityEngine.Random.Range(0, 100) < opt;
    }
}

public class ArmsUnit
{
    /// <summary>
    /// Create index 0 builds a plain unit and index 1 a chaff unit. GetTarget indices are 0 attack,
    /// 1 defence, 2 buff and 3 debuff; all but defence also fire a battle event through
    /// GameCalc.EventSet.
    /// </summary>
    public static Func<GirlsUnit, ArmsUnit>[] Create = new Func<GirlsUnit, ArmsUnit>[] { Create_Normal, Create_Chaff };
    public static Func<GirlsUnit, IBulletTarget>[] GetTarget = new Func<GirlsUnit, IBulletTarget>[] { GetTarget_Attack, GetTarget_Defence, GetTarget_Buff, GetTarget_Debuff };

    public HoldArms Arms
    {
        get; private set;
    }

    public GirlsUnit User
    {
        get; private set;
    }

    public Type BulletType
    {
        get; private set;
    }

    public string MuzzleEffect
    {
        get
        {
            // Each effect and sound property looks up OriginData.ArmEffects by Arms.ArmsEffect on
            // every read; nothing is cached.
            return OriginData.ArmEffects[Arms.ArmsEffect].MazzleEffect;
        }
    }

    public string HeadEffect
    {
        get
        {
            return OriginData.ArmEffects[Arms.ArmsEffect].HeadEffect;
        }
    }

    public string HitEffect
    {
        get
        {
            return OriginData.ArmEffects[Arms.ArmsEffect].HitEffect;
        }
    }

    public string ExplosionEffect
    {
        get
        {
            return OriginData.ArmEffects[Arms.ArmsEffect].ExplosionEffect;
        }
    }

    public string ShotSE
    {
        get
        {
            return OriginData.ArmEffects[Arms.ArmsEffect].ShotSE;
        }
    }

    public string HitSE
    {
        get
        {
            return OriginData.ArmEffects[Arms.ArmsEffect].HitSE;
        }
    }

    public IBulletTarget Target;

    public ArmsUnit(HoldArms arms, GirlsUnit user)
    {
        Arms = arms;
        User = user;
        // Type.GetType takes the EffectAction name and returns null when no type with that name
        // can be resolved.
        BulletType = Type.GetType(arms.EffectAction);
    }

    private static ArmsUnit Create_Normal(GirlsUnit user)
    {
        // Both factories wrap the user's SubArms.
        return new ArmsUnit(user.SubArms, user);
    }

    private static ArmsUnit Create_Chaff(GirlsUnit user)
    {
        return new ArmsUnit_Chaff(user.SubArms, user);
    }

    private static IBulletTarget GetTarget_Attack(GirlsUnit user)
    {
        GameCalc.EventSet(user, "BTL_ATK_CMN1");
        // Attack and debuff return SubArmsTarget, the unit picked for example by CheckAntiBuff;
        // defence and buff return the user's m_SpUnit.
        return user.SubArmsTarget;
    }

    private static IBulletTarget GetTarget_Defence(GirlsUnit user)
    {
        return user.m_SpUnit;
    }

    private static IBulletTarget GetTarget_Buff(GirlsUnit user)
    {
        GameCalc.EventSet(user, "BTL_ATK_BUFF");
        return user.m_SpUnit;
    }

    private static IBulletTarget GetTarget_Debuff(GirlsUnit user)
    {
        GameCalc.EventSet(user, "BTL_ATK_OPT");
        return user.SubArmsTarget;
    }
}

/// <summary>
/// Built by Create_Chaff, index 1 of ArmsUnit.Create; it adds only the mBullets array to the base
/// unit.
/// </summary>
public class ArmsUnit_Chaff : ArmsUnit
{
    public Bullet[] mBullets;

    public ArmsUnit_Chaff(HoldArms arms, GirlsUnit user) : base(arms, user)
    {

    }
}
