//---------------------------------
//              定数
//---------------------------------
public class AeGirlsSelectBG {      
    /// <summary>
    /// The first sixteen values, 0 to 15, form four blocks of four in the order B1, B2, T2, T1,
    /// each ordered R1, R2, L2, L1, so a value is four times the block position plus the position
    /// inside it: GIRLSSELECTBGT2L2 is 4 × 2 + 2 = 10. GIRLSSELECTBG03 follows at 16.
    /// </summary>
    public const int GIRLSSELECTBGB1R1 = 0;     
    public const int GIRLSSELECTBGB1R2 = 1;     
    public const int GIRLSSELECTBGB1L2 = 2;     
    public const int GIRLSSELECTBGB1L1 = 3;     
    public const int GIRLSSELECTBGB2R1 = 4;     
    public const int GIRLSSELECTBGB2R2 = 5;     
    public const int GIRLSSELECTBGB2L2 = 6;     
    public const int GIRLSSELECTBGB2L1 = 7;     
    public const int GIRLSSELECTBGT2R1 = 8;     
    public const int GIRLSSELECTBGT2R2 = 9;     
    public const int GIRLSSELECTBGT2L2 = 10;     
    public const int GIRLSSELECTBGT2L1 = 11;     
    public const int GIRLSSELECTBGT1R1 = 12;     
    public const int GIRLSSELECTBGT1R2 = 13;     
    public const int GIRLSSELECTBGT1L2 = 14;     
    public const int GIRLSSELECTBGT1L1 = 15;     
    public const int GIRLSSELECTBG03 = 16;     
}
