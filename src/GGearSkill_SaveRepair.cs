/// <summary>
/// Returns Param1 passed through GameCalc.RoundToInt100 as the repair saving.
/// </summary>
public class GGearSkill_SaveRepair : GGearSkill
{
    public override int SaveRepair()
    {
        return GameCalc.RoundToInt100(Param1);
    }
}
