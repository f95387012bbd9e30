/*
 * Reduces final_dmg by HOLDER_CNT times rounded Param1 percent, with that percentage capped at
 * Param3.
 */
using System;

public class GGearSkill_DamageDownByFriend : GGearSkill
{
    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        int count = Math.Min(UserData.Friends.HOLDER_CNT * GameCalc.RoundToInt100(Param1), Param3);
        return GameCalc.RoundToInt100(count * 0.01f * final_dmg);
    }
}
