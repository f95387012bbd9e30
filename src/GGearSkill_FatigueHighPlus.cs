/*
 * Above fatigue 100, damage reduction and hit-down both rise linearly, by one Param step per 20
 * fatigue points.
 */
using UnityEngine;

public class GGearSkill_FatigueHighPlus : GGearSkill
{
    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        if (defender.Girl.Fatigue <= 100) return 0;

        // Fatigue 140 gives 2 steps, so Param1 10 with final_dmg 500 passes 2 × 0.1 × 500 = 100 to
        // RoundToInt100.
        return GameCalc.RoundToInt100((defender.Girl.Fatigue - 100) / 20f * Param1 * 0.01f * final_dmg);
    }

    public override float HitDown(GirlsUnit defender, float distance)
    {
        if (defender.Girl.Fatigue <= 100) return 0.0f;

        return (defender.Girl.Fatigue - 100) / 20f * Param2;
    }
}
