/// <summary>
/// Names three indices: SPDBTN at 0, SWITCHING at 1 and PAUSEBTN at 2.
/// </summary>
public class AeMainButton
{
    public const int SPDBTN = 0;
    public const int SWITCHING = 1;
    public const int PAUSEBTN = 2;
}
