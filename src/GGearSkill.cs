/*
 * Builds gear-skill objects from robot skill factors and defines the skill classes whose
 * overridable hooks return bonuses for attack, range, hit, damage, charge time, damage reduction,
 * resistance, shields, buffs and search. A caller looks up a factory in Create, sets mSkill (and
 * Revamp) on the new object, then queries whichever hooks the battle step needs. The base class's
 * hooks do nothing or return 0 or false, so each subclass contributes only through the hooks it
 * overrides. Each subclass stores a fixed condition from its constructor and checks it against the
 * hook's arguments before returning a value derived from Param1 or Param2.
 */
using System.Collections.Generic;
using UnityEngine;

public class GGearSkill
{
    /// <summary>
    /// Each call to a factory returns a fresh instance, so skills built from the same factor share
    /// no instance state. Indexing with a factor that has no entry throws KeyNotFoundException.
    /// Several entries reuse one class with different constructor arguments, so the factor alone
    /// fixes which element, attack type, range band or weapon slot the skill reacts to.
    /// </summary>
    static public Dictionary<ROBOTS_SKILL_FACTOR, System.Func<GGearSkill>> Create = new Dictionary<ROBOTS_SKILL_FACTOR, System.Func<GGearSkill>>()
    {
	    {
            ROBOTS_SKILL_FACTOR.NONE, () => {
                // NONE maps to the plain base class, whose hooks return only zero or false, so an
                // empty slot can be queried like any other skill.
                return new GGearSkill();
            }
        },
	    {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_PYISICAL, () => {
                return new GGearSkill_AtkPlusByElementType(ELEMENT_TYPE.PHYSICAL);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_ENERGY, () => {
                return new GGearSkill_AtkPlusByElementType(ELEMENT_TYPE.ENERGY);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_GRAVITY, () => {
                return new GGearSkill_AtkPlusByElementType(ELEMENT_TYPE.GRAVITON);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_MELEE, () => {
                return new GGearSkill_AtkPlusByAttackType(ATTACK_TYPE.MELEE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_SHOOT, () => {
                return new GGearSkill_AtkPlusByAttackType(ATTACK_TYPE.SHOOT);
            }
        },
         {
            ROBOTS_SKILL_FACTOR.ATK_PLUS_SP, () => {
                return new GGearSkill_AtkPlusSP();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.RANGE_PLUS_MELEE, () => {
                return new GGearSkill_RangePlusByAttackType(ATTACK_TYPE.MELEE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.RANGE_PLUS_SHOOT, () => {
                return new GGearSkill_RangePlusByAttackType(ATTACK_TYPE.SHOOT);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.HIT_PLUS_NEAR, () => {
                return new GGearSkill_HitPlusByRange(MOVE_TYPE.NEAR);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.HIT_PLUS_MID, () => {
                return new GGearSkill_HitPlusByRange(MOVE_TYPE.MIDDLE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.HIT_PLUS_FAR, () => {
                return new GGearSkill_HitPlusByRange(MOVE_TYPE.FAR);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.RANGE_ATTACK_PLUS, () => {
                // RANGE_ATTACK_PLUS matches attacks whose arms skill passes
                // CheckType<ArmsSkill_Bomb>, not attacks filtered by distance.
                return new GGearSkill_DamagePlusByArmsSkillType<ArmsSkill_Bomb>();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.BIT_PLUS, () => {
                return new GGearSkill_DamagePlusByArmsSkillType<ArmsSkill_Bit>();
            }
        },
   		{
            ROBOTS_SKILL_FACTOR.MAIN_ATTACK_PLUS, () => {
                return new GGearSkill_DamagePlusByWeaponType(WEAPON_TYPE.MAIN);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SUB_ATTACK_PLUS, () => {
                return new GGearSkill_DamagePlusByWeaponType(WEAPON_TYPE.SUB);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.RINK_PLUS, () => {
                return new GGearSkill_DamagePlusByLink();
            }
        },
		{
            ROBOTS_SKILL_FACTOR.BOSS_KILLER, () => {
                return new GGearSkill_BossKiller();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.CHARGE_QUICK_MAIN, () => {
                // quick=true makes the sign -1 and msec=false keeps the multiplier at 1, so an
                // integer Param1 of 2 yields -2.
                return new GGearSkill_ChargePlusByWeaponType(true, false, WEAPON_TYPE.MAIN);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.CHARGE_QUICK_SUB, () => {
                return new GGearSkill_ChargePlusByWeaponType(true, false, WEAPON_TYPE.SUB);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.CHARGE_SLOW_MAIN, () => {
                // quick=false keeps the sign positive, so the same Param1 of 2 yields +2 for the
                // slow variants.
                return new GGearSkill_ChargePlusByWeaponType(false, false, WEAPON_TYPE.MAIN);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.CHARGE_SLOW_SUB, () => {
                return new GGearSkill_ChargePlusByWeaponType(false, false, WEAPON_TYPE.SUB);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DEF_PLUS_PYISICAL, () => {
                return new GGearSkill_DamageDownByElementType(ELEMENT_TYPE.PHYSICAL);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DEF_PLUS_ENERGY, () => {
                return new GGearSkill_DamageDownByElementType(ELEMENT_TYPE.ENERGY);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DEF_PLUS_GRAVITY, () => {
                return new GGearSkill_DamageDownByElementType(ELEMENT_TYPE.GRAVITON);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DMG_RESIST_MELEE, () => {
                return new GGearSkill_DamageResist(ATTACK_TYPE.MELEE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DMG_RESIST_SHOOT, () => {
                return new GGearSkill_DamageResist(ATTACK_TYPE.SHOOT);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.EVA_PLUS_NEAR, () => {
                return new GGearSkill_HitDownByRange(MOVE_TYPE.NEAR);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.EVA_PLUS_MID, () => {
                return new GGearSkill_HitDownByRange(MOVE_TYPE.MIDDLE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.EVA_PLUS_FAR, () => {
                return new GGearSkill_HitDownByRange(MOVE_TYPE.FAR);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SHIELD_PLUS, () => {
                return new GGearSkill_ShieldPlus();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.DECOY_PLUS, () => {
                // Both flags are true here: an integer Param1 of 2 yields -2 * 1000 = -2000.
                return new GGearSkill_ChargePlusByArmsSkillType<ArmsSkill_Decoy>(true, true);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SCOUT_SEARCH, () => {
                return new GGearSkill_SearchUp();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SCOUT_PLUS_RADER, () => {
                return new GGearSkill_BuffUp("RADAR");
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SCOUT_PLUS_ENHANCE, () => {
                // One skill covers three ids; BuffPlus pays out when the queried id equals any of
                // them.
                return new GGearSkill_BuffUp("P_AMP", "E_AMP", "G_AMP");
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SCOUT_EXTEND, () => {
                return new GGearSkill_ScoutExtend();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.HATE_DOWN, () => {
                return new GGearSkill_HateDown();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.STEALTH, () => {
            	return new GGearSkill_Stealth();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAVE_NANOMACHINES, () => {
                return new GGearSkill_CostDown(RESOURCE_TYPE.NANOMACHINE);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAVE_RAREMETALS, () => {
                return new GGearSkill_CostDown(RESOURCE_TYPE.RAREMETAL);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAVE_PHOTONS, () => {
                return new GGearSkill_CostDown(RESOURCE_TYPE.PHOTON);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAVE_GRAVITONS, () => {
                return new GGearSkill_CostDown(RESOURCE_TYPE.GRAVITON);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAVE_REPAIR, () => {
                return new GGearSkill_SaveRepair();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.MVP_POINT_UP, () => {
                return new GGearSkill_MVPPointUp();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAFETY_FATIGUE, () => {
                return new GGearSkill_SafetyFatigue();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SAFETY_LIFE, () => {
                return new GGearSkill_SafetyLife();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FIRST_ATK_PLUS, () => {
                return new GGearSkill_AtkPlusByTime();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FIRST_ARMOR_PLUS, () => {
                return new GGearSkill_DamageDownByTime();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FINAL_HIT_PLUS, () => {
                return new GGearSkill_HitPlusByTime();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FINAL_EVA_PLUS, () => {
                return new GGearSkill_HitDownByTime();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SYSTEM_AMP_A, () => {
                return new GGearSkill_SystemAmpA();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.SYSTEM_AMP_B, () => {
                return new GGearSkill_SystemAmpB();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.PINCH_ATK_PLUS, () => {
                return new GGearSkill_AtkPlusByHP();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.PINCH_HIT_PLUS, () => {
                return new GGearSkill_HitPlusByHP();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.PINCH_DEF_PLUS, () => {
                return new GGearSkill_DamageDownByHP();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.PINCH_EVA_PLUS, () => {
                return new GGearSkill_HitDownByHP();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FATIGUE_HIGH_PLUS, () => {
                return new GGearSkill_FatigueHighPlus();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FATIGUE_LOW_PLUS, () => {
                return new GGearSkill_FatigueLowPlus();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FULL_MOON_PLUS, () => {
                return new GGearSkill_MoonPlus(0);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.NEW_MOON_PLUS, () => {
                return new GGearSkill_MoonPlus(15);
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FRIEND_ATK_PLUS, () => {
                return new GGearSkill_AtkPlusByFriend();
            }
        },
        {
            ROBOTS_SKILL_FACTOR.FRIEND_HIT_PLUS, () => {
                return new GGearSkill_DamageDownByFriend();
            }
        },
    };

    /// <summary>
    /// Static, so one value is shared by every GGearSkill instance and subclass rather than held
    /// per skill.
    /// </summary>
    static public float BattleTime;

    /// <summary>
    /// Each point of Revamp adds 10% to Param1 and Param2: a base value of 20 with Revamp 3 becomes
    /// 20 * 1.3 = 26 before rounding.
    /// </summary>
    public int Revamp;

    /// <summary>
    /// Key into OriginData.RobotSkills; it must be set before Param1, Param2 or Param3 is read,
    /// because each getter indexes the table with it on every access.
    /// </summary>
    public string  mSkill;
    /// <summary>
    /// Recomputed on each read, so a change to Revamp or mSkill shows up on the next access.
    /// </summary>
    public float Param1 { get { return GameCalc.RoundToFloat100(OriginData.RobotSkills[mSkill].Param1 * (1f + (Revamp * 0.1f))); } }
    public float Param2 { get { return GameCalc.RoundToFloat100(OriginData.RobotSkills[mSkill].Param2 * (1f + (Revamp * 0.1f))); } }
    /// <summary>
    /// Unlike Param1 and Param2, Param3 is returned as stored and is not scaled by Revamp.
    /// </summary>
    public int Param3 { get { return OriginData.RobotSkills[mSkill].Param3; } }

    /// <summary>
    /// Uses a runtime type test, so a skill also matches its base types: a
    /// GGearSkill_ChargePlusByWeaponType passes CheckType&lt;GGearSkill_ChargePlus&gt;().
    /// </summary>
    public bool CheckType<T>() where T : GGearSkill { return this is T; }
    public virtual void CalcSystemAmp(GirlsUnit g) { }
    public virtual void CalcMoonRate() { }
    public virtual float AtkPlus(GirlsUnit attacker, HoldArms arms) { return 0; }
    public virtual int RangePlus(HoldArms arms) { return 0; }
    public virtual float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance) { return 0; }
    /// <summary>
    /// Overrides here return an absolute amount added to dmg, not a rate; LinkDamageRate below
    /// returns a rate instead.
    /// </summary>
    public virtual int DamagePlus(int dmg, ArmsSkills atk_skill, GirlsUnit defender, WEAPON_TYPE weapon_type, int link_num) { return 0; }
    public virtual int ChargePlus(WEAPON_TYPE weapon_type, ArmsSkills arms_skills) { return 0; }
    public virtual int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender) { return 0; }
    public virtual bool DamageResist(ATTACK_TYPE attack_type) { return false; }
    public virtual bool DamageResistHave(ATTACK_TYPE attack_type) { return false; }
    public virtual float HitDown(GirlsUnit defender, float distance) { return 0; }
    public virtual int ShieldPlus(int base_sheild) { return 0; }
    public virtual int BuffPlus(string skillId, int base_opt) { return 0; }
    public virtual int SearchUp() { return 0; }
    public virtual float RaderPlus() { return 0; }
    public virtual float EnhancePlus() { return 0; }
    public virtual float ScoutExtend() { return 0; }
    public virtual int HateDown() { return 0; }
    public virtual int CostDown(int base_cost, RESOURCE_TYPE resource_type ) { return 0; }
    public virtual int SaveRepair() { return 0; }
    public virtual int MVPPointUp() { return 0; }
    public virtual int SafetyFatigue() { return 0; }
    public virtual int SafetyLife() { return 0; }
    public virtual float LinkDamageRate(int link_num) { return 0; }
}

#region 攻撃
public class GGearSkill_AtkPlusByElementType : GGearSkill
{
    /// <summary>
    /// Fixed by the constructor; AtkPlus pays out only for arms of this element.
    /// </summary>
    ELEMENT_TYPE mElementType;

    public GGearSkill_AtkPlusByElementType(ELEMENT_TYPE element_type)
    {
        mElementType = element_type;
    }

    /// <summary>
    /// Param1 is a percentage turned into a fraction: Param1 15 returns 0.15 when the element
    /// matches, and 0 otherwise.
    /// </summary>
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        if (mElementType == arms.Element)
            return Param1 * 0.01f;
        else
            return 0f;
    }
}

public class GGearSkill_AtkPlusByAttackType : GGearSkill
{
    ATTACK_TYPE mAttackType;

    public GGearSkill_AtkPlusByAttackType(ATTACK_TYPE attack_type)
    {
        mAttackType = attack_type;
    }

    /// <summary>
    /// Same percentage-to-fraction rule as the element variant, filtered by the weapon's attack
    /// type instead.
    /// </summary>
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        if (mAttackType == arms.AttackType)
            return Param1 * 0.01f;
        else
            return 0f;
    }
}

public class GGearSkill_AtkPlusSP : GGearSkill
{
    public GGearSkill_AtkPlusSP() { }

    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        // The is test also accepts any type derived from HoldArmsSp.
        if (arms is HoldArmsSp)
            return Param1 * 0.01f;
        else
            return 0f;
    }
}

#endregion

#region 射程

public class GGearSkill_RangePlusByAttackType : GGearSkill
{
    ATTACK_TYPE mAttackType;

    public GGearSkill_RangePlusByAttackType(ATTACK_TYPE attack_type)
    {
        mAttackType = attack_type;
    }

    /// <summary>
    /// Param1 is rounded to an int range bonus and is not scaled by 0.01 like the attack bonuses.
    /// </summary>
    public override int RangePlus(HoldArms arms)
    {
        if(mAttackType == arms.AttackType)
            return GameCalc.RoundToInt100(Param1);
        else
            return 0;
    }
}

#endregion

#region 命中

public class GGearSkill_HitPlusByRange : GGearSkill
{
    MOVE_TYPE mMoveType;

    public GGearSkill_HitPlusByRange(MOVE_TYPE move_type)
    {
        mMoveType = move_type;
    }

    /// <summary>
    /// distance is mapped to a range band by GameCalc.GetRangeType; when it equals the band from
    /// the constructor, Param1 is returned whole as the hit bonus.
    /// </summary>
    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        if (GameCalc.GetRangeType(distance) == mMoveType )
            return Param1;
        else
            return 0f;
    }
}

#endregion

#region ダメージ

#region ARMSの属性に応じて加算

public class GGearSkill_DamagePlusByArmsSkillType<T> : GGearSkill where T : ArmsSkill
{
    public GGearSkill_DamagePlusByArmsSkillType() { }

    /// <summary>
    /// Bonus is proportional to incoming dmg: dmg 200 with Param1 15 gives 200 * 15 * 0.01 = 30
    /// before rounding.
    /// </summary>
    public override int DamagePlus(int dmg, ArmsSkills atk_skill, GirlsUnit defender, WEAPON_TYPE weapon_type, int link_num)
    {
        if (atk_skill.CheckType<T>())
            return GameCalc.RoundToInt100(dmg * Param1 * 0.01f);
        else
            return 0;
    }
}

#endregion

#region WeaponTypeに応じて加算

public class GGearSkill_DamagePlusByWeaponType : GGearSkill
{
    WEAPON_TYPE mWeaponType;

    public GGearSkill_DamagePlusByWeaponType(WEAPON_TYPE weapon_type)
    {
        mWeaponType = weapon_type;
    }

    /// <summary>
    /// Matches on the weapon slot passed by the caller, not on the arms skill; the result is a
    /// share of dmg, as in the arms-skill variant.
    /// </summary>
    public override int DamagePlus(int dmg, ArmsSkills atk_skill, GirlsUnit defender, WEAPON_TYPE weapon_type, int link_num)
    {
        if (weapon_type == mWeaponType)
            return GameCalc.RoundToInt100(dmg * Param1 * 0.01f);
        else
            return 0;
    }
}

#endregion

#region Link数が２以上で増加

public class GGearSkill_DamagePlusByLink : GGearSkill
{
    public GGearSkill_DamagePlusByLink() { }

    /// <summary>
    /// A single link (link_num 1) or none returns 0; with 2 or more links, Param1 20 returns 0.2.
    /// </summary>
    public override float LinkDamageRate(int link_num)
    {
        if (link_num > 1)
            return Param1 * 0.01f;
        else
            return 0;
    }
}

#endregion

#region BossCharaに命中したらダメージ増加
//CoreもBoss扱い
public class GGearSkill_BossKiller : GGearSkill
{
    public GGearSkill_BossKiller() { }

    /// <summary>
    /// The hit bonus comes from Param2 while the damage bonus below uses Param1, so one skill entry
    /// carries two separate values.
    /// </summary>
    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        if (defender is BossUnit || defender is CoreUnit)
            return Param2;
        else
            return 0;
    }
    public override int DamagePlus(int dmg, ArmsSkills atk_skills, GirlsUnit defender, WEAPON_TYPE weapon_type, int link_num)
    {
        // Both BossUnit and CoreUnit defenders qualify: dmg 300 with Param1 10 adds 30 before
        // rounding.
        if (defender is BossUnit || defender is CoreUnit)
            return GameCalc.RoundToInt100(dmg * Param1 * 0.01f);
        else
            return 0;
    }
}

#endregion

#endregion

#region チャージターン短縮

/// <summary>
/// Shares the sign and unit scaling for charge-time changes and leaves the applies-or-not test to
/// subclasses through Check.
/// </summary>
public abstract class GGearSkill_ChargePlus : GGearSkill
{
    /// <summary>
    /// 1000 when msec is true, otherwise 1; it multiplies the already rounded Param1.
    /// </summary>
    int k;
    /// <summary>
    /// -1 for quick skills, which shorten charge, and +1 for slow ones, which lengthen it.
    /// </summary>
    int mSign;

    public GGearSkill_ChargePlus(bool quick,bool msec)
    {
        k = msec ? 1000 : 1;
        mSign = quick ? -1 : 1;
    }

    /// <summary>
    /// Param1 is rounded first, then the sign and scale are applied: an integer Param1 of 3 gives
    /// -3000 for quick msec and +3 for slow non-msec.
    /// </summary>
    public override int ChargePlus(WEAPON_TYPE weapon_type, ArmsSkills arms_skills)
    {
        if (Check(weapon_type, arms_skills))
            return GameCalc.RoundToInt100(Param1) * mSign * k;
        else
            return 0;
    }

    /// <summary>
    /// Decides whether the skill applies to the current weapon slot or arms skill; returning false
    /// makes ChargePlus return 0.
    /// </summary>
    protected abstract bool Check(WEAPON_TYPE weapon_type, ArmsSkills arms_skills);
}

public class GGearSkill_ChargePlusByWeaponType : GGearSkill_ChargePlus
{
    WEAPON_TYPE mWeaponType;
    public GGearSkill_ChargePlusByWeaponType(bool quick, bool msec, WEAPON_TYPE weapon_type) : base(quick, msec)
    {
        mWeaponType = weapon_type;
    }

    protected override bool Check(WEAPON_TYPE weapon_type, ArmsSkills arms_skills)
    {
        // Ignores arms_skills and compares only the weapon slot.
        return weapon_type == mWeaponType;
    }
}

public class GGearSkill_ChargePlusByArmsSkillType<T> : GGearSkill_ChargePlus where T : ArmsSkill
{
    public GGearSkill_ChargePlusByArmsSkillType(bool quick, bool msec) : base(quick, msec)
    {
    }

    protected override bool Check(WEAPON_TYPE weapon_type, ArmsSkills arms_skills)
    {
        // Ignores the weapon slot and passes the type test on to arms_skills.CheckType<T>().
        return arms_skills.CheckType<T>();
    }
}

#endregion

#region 被ダメージ軽減

public class GGearSkill_DamageDownByElementType : GGearSkill
{
    ELEMENT_TYPE mElementType;

    public GGearSkill_DamageDownByElementType(ELEMENT_TYPE element_type)
    {
        mElementType = element_type;
    }

    /// <summary>
    /// Returns a share of the final damage: final_dmg 400 with Param1 10 gives 40 before rounding;
    /// any other element gives 0.
    /// </summary>
    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        if(IsDamageDown(atk_element))
            return GameCalc.RoundToInt100(final_dmg * Param1 * 0.01f);
        else
            return 0;
    }

    /// <summary>
    /// Public so a caller can test the element match without computing an amount.
    /// </summary>
    public bool IsDamageDown(ELEMENT_TYPE atk_element)
    {
        return atk_element == mElementType;
    }
}

#endregion

#region ダメージ無効化

public class GGearSkill_DamageResist : GGearSkill
{
    ATTACK_TYPE mAttackType;

    public GGearSkill_DamageResist(ATTACK_TYPE attack_type)
    {
        mAttackType = attack_type;
    }

    public override bool DamageResist(ATTACK_TYPE attack_type)
    {
        // Random.Range with int arguments excludes the maximum, so the roll is 0 to 99. Param1 30
        // resists on rolls 0 to 29, which is 30%. A Param1 of 100 or more always resists, and 0 or
        // less never does.
        if(mAttackType == attack_type)
            return UnityEngine.Random.Range(0, 100) < Param1;
        else
            return false;
    }

    /// <summary>
    /// Reports only whether this skill covers the attack type, with no random roll, so a caller can
    /// check coverage without triggering a resist chance.
    /// </summary>
    public override bool DamageResistHave(ATTACK_TYPE attack_type)
    {
        return mAttackType == attack_type;
    }
}

#endregion

#region 命中下降　部隊に掛ける

public class GGearSkill_HitDownByRange : GGearSkill
{
    MOVE_TYPE mMoveType;

    public GGearSkill_HitDownByRange(MOVE_TYPE move_type)
    {
        mMoveType = move_type;
    }

    /// <summary>
    /// Mirrors HitPlusByRange on the defending side: Param1 is returned whole when the distance
    /// falls in the configured band.
    /// </summary>
    public override float HitDown(GirlsUnit defender, float distance)
    {
        if (GameCalc.GetRangeType(distance) == mMoveType)
            return Param1;
        else
            return 0f;
    }
}

#endregion

#region シールド

public class GGearSkill_ShieldPlus : GGearSkill
{
    public GGearSkill_ShieldPlus() { }

    public override int ShieldPlus(int base_sheild)
    {
        // Scales with the base shield: a base of 500 with Param1 20 adds 100 before rounding.
        return GameCalc.RoundToInt100(base_sheild * Param1 * 0.01f);
    }
}

#endregion

#region 能力上昇

#region 加算

public class GGearSkill_BuffUp : GGearSkill
{
    /// <summary>
    /// Filled from the params array; a skill built with no ids never matches in BuffPlus.
    /// </summary>
    string[] mArmsSkillFactor;

    public GGearSkill_BuffUp(params string[] armsSkillFactor)
    {
        mArmsSkillFactor = armsSkillFactor;
    }

    public override int BuffPlus(string armsSkillFactor, int base_opt)
    {
        // Compares each stored id with the queried one using string equality, which is ordinal and
        // case-sensitive. A match returns a share of base_opt, so a base_opt of 50 with Param1 10
        // gives 5 before rounding.
        if (System.Array.Exists(mArmsSkillFactor, ((string a) => { return a == armsSkillFactor; })))
            return GameCalc.RoundToInt100(base_opt * Param1 * 0.01f);
        else
            return 0;
    }
}

#endregion

#region 索敵

public class GGearSkill_SearchUp : GGearSkill
{
    public GGearSkill_SearchUp() { }

    public override int SearchUp()
    {
        // No condition applies: the rounded Param1 is always returned as an int search bonus.
        return GameCalc.RoundToInt100(Param1);
    }
}

#endregion

#region 積載表示解析

public class GGearSkill_ScoutExtend : GGearSkill
{
    public GGearSkill_ScoutExtend() { }

    public override float ScoutExtend()
    {
        // Like SearchUp but kept as a float, rounded with RoundToFloat100 on top of the rounding
        // already done in Param1.
        return GameCalc.RoundToFloat100(Param1);
    }
}

#endregion

#endregion
