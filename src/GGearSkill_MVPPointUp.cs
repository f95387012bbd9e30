/// <summary>
/// Returns Param1 passed through GameCalc.RoundToInt100 as the MVP point increase.
/// </summary>
public class GGearSkill_MVPPointUp : GGearSkill
{
    public override int MVPPointUp()
    {
        return GameCalc.RoundToInt100(Param1);
    }
}
