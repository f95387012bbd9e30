/// <summary>
/// Names six indices, 0 to 5, from BONUSFRAME to NEW, with ICONFRAMEADD at 4.
/// </summary>
public class AeResultGetItemCell
{
    public const int BONUSFRAME = 0;
    public const int ICONFRAME = 1;
    public const int ITEMICON = 2;
    public const int RANKSTAR = 3;
    public const int ICONFRAMEADD = 4;
    public const int NEW = 5;
}
