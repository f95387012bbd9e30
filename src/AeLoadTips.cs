//---------------------------------
//              定数
//---------------------------------
public class AeLoadTips {  
    /// <summary>
    /// MESWINn equals 3 minus n, and TIPSPOS follows at 3.
    /// </summary>
    public const int MESWIN3 = 0;           //メッセージ3         
    public const int MESWIN2 = 1;           //メッセージ2
    public const int MESWIN1 = 2;           //メッセージ1
    public const int TIPSPOS = 3;           //TipsBOX
}
