/// <summary>
/// While BattleTime is still below Param3 this adds Param1 percent as a fraction; after that it
/// adds nothing.
/// </summary>
public class GGearSkill_AtkPlusByTime : GGearSkill
{
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        return Param3 > GGearSkill.BattleTime ? Param1 * 0.01f : 0.0f;
    }
}
