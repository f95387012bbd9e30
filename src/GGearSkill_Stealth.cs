/// <summary>
/// Declares no members, so it behaves exactly as the base GGearSkill does.
/// </summary>
public class GGearSkill_Stealth : GGearSkill
{
}
