/// <summary>
/// Six int constants numbered 0 to 5 in reverse name order: MEMBERPOS6 is 0 and MEMBERPOS1 is 5.
/// </summary>
public class AeArenaBattleMemberPos {
    public const int MEMBERPOS6 = 0;
    public const int MEMBERPOS5 = 1;
    public const int MEMBERPOS4 = 2;
    public const int MEMBERPOS3 = 3;
    public const int MEMBERPOS2 = 4;
    public const int MEMBERPOS1 = 5;
}
