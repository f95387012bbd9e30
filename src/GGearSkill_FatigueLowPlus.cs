/// <summary>
/// Below fatigue 100, attack and hit bonuses grow as fatigue falls: fatigue 40 with Param1 20 gives
/// an attack bonus of 0.6 × 0.2 = 0.12, and the hit bonus is 0.6 times Param2.
/// </summary>
public class GGearSkill_FatigueLowPlus : GGearSkill
{
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        if (attacker.Girl.Fatigue >= 100) return 0.0f;

        return (1.0f - attacker.Girl.Fatigue * 0.01f) * Param1 * 0.01f;
    }

    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        if (attacker.Girl.Fatigue >= 100) return 0.0f;

        return (1.0f - attacker.Girl.Fatigue * 0.01f) * Param2;
    }
}
