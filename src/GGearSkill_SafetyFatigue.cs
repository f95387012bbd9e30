/// <summary>
/// Returns Param1 passed through GameCalc.RoundToInt100 as the fatigue safety value.
/// </summary>
public class GGearSkill_SafetyFatigue : GGearSkill
{
    public override int SafetyFatigue()
    {
        return GameCalc.RoundToInt100(Param1);
    }
}
