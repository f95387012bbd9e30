/// <summary>
/// Attack bonus is HOLDER_CNT times RoundToInt100(Param1), capped at Param3, then scaled by 0.01
/// into a fraction.
/// </summary>
public class GGearSkill_AtkPlusByFriend : GGearSkill
{
    public override float AtkPlus(GirlsUnit attacker, HoldArms arms)
    {
        int count = System.Math.Min(UserData.Friends.HOLDER_CNT * GameCalc.RoundToInt100(Param1), Param3);
        return count * 0.01f;
    }
}
