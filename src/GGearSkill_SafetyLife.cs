/// <summary>
/// Returns Param1 passed through GameCalc.RoundToInt100 as the life safety value.
/// </summary>
public class GGearSkill_SafetyLife : GGearSkill
{
    public override int SafetyLife()
    {
        return GameCalc.RoundToInt100(Param1);
    }
}
