/// <summary>
/// Names 14 consecutive indices, 0 to 13. DAMAGEBOMN3 to DAMAGEBOMN1 take 0 to 2, so DAMAGEBOMNn is
/// 3 - n. DAMAGEBOMP7 to DAMAGEBOMP1 take 3 to 9, so DAMAGEBOMPn is 10 - n. The digit places
/// DAMAGE1000 to DAMAGE1 take 10 to 13.
/// </summary>
public class AeDamage1
{
    public const int DAMAGEBOMN3 = 0;
    public const int DAMAGEBOMN2 = 1;
    public const int DAMAGEBOMN1 = 2;
    public const int DAMAGEBOMP7 = 3;
    public const int DAMAGEBOMP6 = 4;
    public const int DAMAGEBOMP5 = 5;
    public const int DAMAGEBOMP4 = 6;
    public const int DAMAGEBOMP3 = 7;
    public const int DAMAGEBOMP2 = 8;
    public const int DAMAGEBOMP1 = 9;
    public const int DAMAGE1000 = 10;
    public const int DAMAGE100 = 11;
    public const int DAMAGE10 = 12;
    public const int DAMAGE1 = 13;
}
