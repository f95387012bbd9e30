//---------------------------------
//              定数
//---------------------------------
public class AeLoadScreen{     
    /// <summary>
    /// Two values, 0 and 1, ordered BACK then BACKCLOUD.
    /// </summary>
    public const int BACK = 0;                  //背景1
    public const int BACKCLOUD = 1;             //背景2 
}
