/// <summary>
/// While BattleTime is below Param3 this cuts Param1 percent of final_dmg, rounded through
/// RoundToInt100; afterwards it returns zero.
/// </summary>
public class GGearSkill_DamageDownByTime : GGearSkill
{
    public override int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
    {
        return Param3 > GGearSkill.BattleTime ? GameCalc.RoundToInt100(final_dmg * Param1 * 0.01f) : 0;
    }
}
