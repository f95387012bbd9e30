/// <summary>
/// Names 13 consecutive indices, BTLSTBASE1 at 0 through WHITE at 12. The numbered lines, fonts and
/// font effects count down by name as the value rises; for example, RELIEFFONTEF4 is 6 and
/// RELIEFFONTEF1 is 9.
/// </summary>
public class AeCutInRelief
{
    public const int BTLSTBASE1 = 0;
    public const int RELIEFLINE2 = 1;
    public const int RELIEFLINE1 = 2;
    public const int BTSTAEF1 = 3;
    public const int RELIEFFONT2 = 4;
    public const int RELIEFFONT1 = 5;
    public const int RELIEFFONTEF4 = 6;
    public const int RELIEFFONTEF3 = 7;
    public const int RELIEFFONTEF2 = 8;
    public const int RELIEFFONTEF1 = 9;
    public const int GIRLSNAME = 10;
    public const int GIRLSCUTIN = 11;
    public const int WHITE = 12;
}
