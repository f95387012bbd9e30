/*
 * Pairs two gear skills: the A and B variants each turn their bonus on only when a living ally
 * carries the opposite variant with the same Param3. CalcSystemAmp refreshes mFlag and must run
 * before AtkPlus or DamageDown read it. A dead holder clears the flag. A boss searches its living
 * core units, and any other unit searches living units of its own force.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GGearSkill_SystemAmp : GGearSkill
{
    /// <summary>
    /// Holds the pairing result from the last CalcSystemAmp call; it stays false until that call
    /// runs.
    /// </summary>
    protected bool mFlag;

    protected abstract Type PairType { get; }

    public override void CalcSystemAmp(GirlsUnit mine)
    {
        if (mine.IsDead)
        {
            mFlag = false;
            return;
        }

        List<GirlsUnit> list = null;
        if (mine is BossUnit)
        {
            list = new List<GirlsUnit>();
            BossUnit boss = (BossUnit)mine;
            for (int i = 0; i < boss.mCoreUnit.Count; ++i)
            {
                if (!boss.mCoreUnit[i].IsDead)
                {
                    list.Add(boss.mCoreUnit[i]);
                }
            }
        }
        else
        {
            // The holder itself is excluded, so a unit carrying both A and B cannot pair with
            // itself.
            list = GameCalc.UnitEntry.FindAll(a => a.Force == mine.Force && a != mine && !a.IsDead);
        }
        mFlag = list.Exists(CheckPair);
    }

    private bool CheckPair(GirlsUnit obj)
    {
        for (int i = 0; i < 3; ++i)
        {
            // All three slots are checked, and the exact type equality means a subclass of the
            // pair type does not count as a match.
            if (obj.Robot.mGGearSkills[i].GetType() == PairType && obj.Robot.mGGearSkills[i].Param3 == Param3)
            {
                return true;
            }
        }
        return false;
    }
}

public class GGearSkill_SystemAmpA : GGearSkill_SystemAmp
{
    protected override Type PairType
    {
        get
        {
            return typeof(GGearSkill_SystemAmpB);
        }
    }

    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        // When paired, Param1 20 gives an attack bonus of 0.2.
        return mFlag ? Param1 * 0.01f : 0.0f;
    }
}

public class GGearSkill_SystemAmpB : GGearSkill_SystemAmp
{
    protected override Type PairType
    {
        get
        {
            return typeof(GGearSkill_SystemAmpA);
        }
    }

    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        // When paired, this cuts Param1 percent of final_dmg; otherwise it returns zero.
        return mFlag ? GameCalc.RoundToInt100(final_dmg * Param1 * 0.01f) : 0;
    }
}
