/// <summary>
/// Names eleven indices, 0 to 10. GAGEFRAME is 0, and GAGECHIPSn is 11 - n, so GAGECHIPS10 is 1 and
/// GAGECHIPS01 is 10.
/// </summary>
public class AeResultGage
{
    public const int GAGEFRAME = 0;
    public const int GAGECHIPS10 = 1;
    public const int GAGECHIPS09 = 2;
    public const int GAGECHIPS08 = 3;
    public const int GAGECHIPS07 = 4;
    public const int GAGECHIPS06 = 5;
    public const int GAGECHIPS05 = 6;
    public const int GAGECHIPS04 = 7;
    public const int GAGECHIPS03 = 8;
    public const int GAGECHIPS02 = 9;
    public const int GAGECHIPS01 = 10;
}
