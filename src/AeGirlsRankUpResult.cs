//---------------------------------
//              定数
//---------------------------------
public class AeGirlsRankUpResult {
    /// <summary>
    /// The sixteen values run 0 to 15 without gaps or repeats; as C# constants they are copied into
    /// calling code at compile time, so renumbering one only takes effect where callers are
    /// rebuilt.
    /// </summary>
    public const int BG = 0;                        //背景
    public const int BGBLACK = 1;                   //黒背景            
    public const int RANKUPRESULT_P = 2;            //ランクアップ結果P
    public const int RANKUPRESULT_T = 3;            //ランクアップ結果T
    public const int RANKUPRESULT_U = 4;            //ランクアップ結果U
    public const int RANKUPRESULT_K = 5;            //ランクアップ結果K
    public const int RANKUPRESULT_N = 6;            //ランクアップ結果N
    public const int RANKUPRESULT_R = 7;            //ランクアップ結果R
    /// <summary>
    /// Each EFRESULT letter sits exactly six above the RANKUPRESULT entry with the same letter, for
    /// example RANKUPRESULT_K is 5 and EFRESULT_K is 11.
    /// </summary>
    public const int EFRESULT_P = 8;                //エフェクト結果P
    public const int EFRESULT_T = 9;                //エフェクト結果T
    public const int EFRESULT_U = 10;               //エフェクト結果U
    public const int EFRESULT_K = 11;               //エフェクト結果K
    public const int EFRESULT_N = 12;               //エフェクト結果N
    public const int EFRESULT_R = 13;               //エフェクト結果R
    public const int EFSTARGLOW1 = 14;              //星エフェクト黄
    public const int EFSTARGLOW2 = 15;              //星エフェクト白

}
