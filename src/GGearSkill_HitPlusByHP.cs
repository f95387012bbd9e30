/*
 * Hit bonus is Param1 times the square of the missing HP fraction: with a quarter of HP left and
 * Param1 8, it is 0.5625 × 8 = 4.5.
 */
using UnityEngine;

public class GGearSkill_HitPlusByHP : GGearSkill
{
    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        return Mathf.Pow(1.0f - (float)attacker.Robot.HpNow / (float)attacker.Robot.HpMax, 2.0f) * Param1;
    }
}
