/// <summary>
/// Two sets share values: IN, LOOP, OUT are 0 to 2, and four further names are 0 to 3.
/// </summary>
public class AeAreaMapDropListL {
    public const int IN = 0;
    public const int LOOP = 1;
    public const int OUT = 2;
    public const int AREAMAPSHADOW = 0;
    public const int AREAMAPDROPLIST = 1;
    public const int DROPLISTAREA = 2;
    public const int ITEMNAMEEMPTY = 3;
}
