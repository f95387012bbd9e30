/*
 * Damage reduction is the square of the defender's missing HP fraction times Param1 percent of
 * final_dmg, passed to RoundToInt100.
 */
using UnityEngine;

public class GGearSkill_DamageDownByHP : GGearSkill
{
    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        return GameCalc.RoundToInt100(Mathf.Pow(1.0f - (float)defender.Robot.HpNow / (float)defender.Robot.HpMax, 2.0f) * Param1 * 0.01f * final_dmg);
    }
}
