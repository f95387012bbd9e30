//---------------------------------
//              定数
//---------------------------------
public class AeLoadNum {   
    /// <summary>
    /// The class holds only this one value, 0.
    /// </summary>
    public const int LOADTEXT = 0;    //実ロード途中分数テキスト
}
