/// <summary>
/// Scales the hit bonus and hit-down by a factor taken from the battle start date. CalcMoonRate
/// must run first and sets k to (GetLunarAge plus the constructor offset) mod 30, divided by 14.7.
/// Until then k is 0, so both methods return 0. The factor k(2−k) is 0 at k 0 and peaks at 1 when k
/// is 1.
/// </summary>
public class GGearSkill_MoonPlus : GGearSkill
{
    private uint mOffset;
    private float k;

    public GGearSkill_MoonPlus(uint offset)
    {
        mOffset = offset;
    }

    private static readonly int[] c = { 0, 2, 0, 2, 2, 4, 5, 6, 7, 8, 9, 10 };
    private static int GetLunarAge()
    {
        return ((Battle.BattleStartTime.Year - 11) % 19 * 11 + c[Battle.BattleStartTime.Month - 1] + Battle.BattleStartTime.Day) % 30;
    }

    public override void CalcMoonRate()
    {
        k = (GetLunarAge() + mOffset) % 30 / 14.7f;
    }

    public override float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
    {
        return (-k * k + 2.0f * k) * Param1;
    }

    public override float HitDown(GirlsUnit defender, float distance)
    {
        return (-k * k + 2.0f * k) * Param2;
    }
}
