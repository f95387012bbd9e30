/// <summary>
/// Holds two overlapping sets from 0: IN, LOOP and OUT at 0 to 2, and 28 element indices at 0 to
/// 27. The twelve FINFONT letters take 4 to 15 and their FINFONT_EF twins take 16 to 27 in the same
/// order, so each effect index is its letter's index plus 12. For example, FINFONT_A at 14 pairs
/// with FINFONT_EF_A at 26.
/// </summary>
public class AeFinish
{
    public const int IN = 0;
    public const int LOOP = 1;
    public const int OUT = 2;
    public const int BLACKBACK = 0;
    public const int BTLSTBASE1 = 1;
    public const int BTLSTBASE2_2 = 2;
    public const int BTLSTBASE2_1 = 3;
    public const int FINFONT_H = 4;
    public const int FINFONT_S = 5;
    public const int FINFONT_I2 = 6;
    public const int FINFONT_N = 7;
    public const int FINFONT_I1 = 8;
    public const int FINFONT_F = 9;
    public const int FINFONT_E = 10;
    public const int FINFONT_L = 11;
    public const int FINFONT_T2 = 12;
    public const int FINFONT_T1 = 13;
    public const int FINFONT_A = 14;
    public const int FINFONT_B = 15;
    public const int FINFONT_EF_H = 16;
    public const int FINFONT_EF_S = 17;
    public const int FINFONT_EF_I2 = 18;
    public const int FINFONT_EF_N = 19;
    public const int FINFONT_EF_I1 = 20;
    public const int FINFONT_EF_F = 21;
    public const int FINFONT_EF_E = 22;
    public const int FINFONT_EF_L = 23;
    public const int FINFONT_EF_T2 = 24;
    public const int FINFONT_EF_T1 = 25;
    public const int FINFONT_EF_A = 26;
    public const int FINFONT_EF_B = 27;
}
