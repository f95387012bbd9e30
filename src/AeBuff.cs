/// <summary>
/// Holds two separate sets of integer constants that both start at 0. UP, DOWN and ABNORMAL take 0
/// to 2, and the second set runs from BUFFABNORMALBASE2 at 0 to BUFF at 17. Because the sets
/// overlap, UP equals BUFFABNORMALBASE2 and DOWN equals BUFFABNORMALBASE1, so a value on its own
/// cannot show which set it came from.
/// </summary>
public class AeBuff
{
    public const int UP = 0;
    public const int DOWN = 1;
    public const int ABNORMAL = 2;
    public const int BUFFABNORMALBASE2 = 0;
    public const int BUFFABNORMALBASE1 = 1;
    public const int ABNORMALICON = 2;
    public const int BUFFDOWNBASE2 = 3;
    public const int BUFFDOWNBASE1 = 4;
    public const int DOWNICON1 = 5;
    public const int DOWNICON2 = 6;
    public const int DOWNICON3 = 7;
    public const int DOWNICON4 = 8;
    public const int DOWNICON5 = 9;
    public const int BUFFUPBASE2 = 10;
    public const int BUFFUPBASE1 = 11;
    public const int UPICON1 = 12;
    public const int UPICON2 = 13;
    public const int UPICON3 = 14;
    public const int UPICON4 = 15;
    public const int UPICON5 = 16;
    public const int BUFF = 17;
}
