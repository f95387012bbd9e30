/*
 * Hit-down is Param1 times the square of the defender's missing HP fraction, so a defender at full
 * HP gets zero.
 */
using UnityEngine;

public class GGearSkill_HitDownByHP : GGearSkill
{
    public override float HitDown(GirlsUnit defender, float distance)
    {
        return Mathf.Pow(1.0f - (float)defender.Robot.HpNow / (float)defender.Robot.HpMax, 2.0f) * Param1;
    }
}
