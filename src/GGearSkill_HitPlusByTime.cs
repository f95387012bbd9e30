/// <summary>
/// Gives a Param1 hit bonus once BattleTime reaches Param3, counting equality, and zero before
/// then.
/// </summary>
public class GGearSkill_HitPlusByTime : GGearSkill
{
    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        return Param3 <= GGearSkill.BattleTime ? Param1 : 0.0f;
    }
}
