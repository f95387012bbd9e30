/*
 * Attack bonus grows with the square of the attacker's missing HP fraction: at half HP with Param1
 * 20 it is 0.25 × 20 × 0.01 = 0.05.
 */
using UnityEngine;

public class GGearSkill_AtkPlusByHP : GGearSkill
{
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        return Mathf.Pow(1.0f - (float)attacker.Robot.HpNow / (float)attacker.Robot.HpMax, 2.0f) * Param1 * 0.01f;
    }
}
