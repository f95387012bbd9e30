/// <summary>
/// Named integer indices, 0 and 1, for two name slots.
/// </summary>
public class AeNameSet {
    public const int GIRLSNAME = 0;
    public const int TYPENAME = 1;
}
