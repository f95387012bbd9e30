/// <summary>
/// Returns Param1 passed through GameCalc.RoundToInt100 as the hate reduction.
/// </summary>
public class GGearSkill_HateDown : GGearSkill
{
    public override int HateDown()
    {
        return GameCalc.RoundToInt100(Param1);
    }
}
