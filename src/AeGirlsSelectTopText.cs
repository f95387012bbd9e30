//---------------------------------
//              定数
//---------------------------------
public class AeGirlsSelectTopText{
    /// <summary>
    /// Six values, 0 to 5 without gaps; SWIPEAREA is last at 5, after the frames and both fonts.
    /// </summary>
    public const int TEXTBASE = 0;                   //テキスト枠
    public const int GIRLSSELECTFRAME03B = 1;        //グループ強弱
    public const int GIRLSSELECTFRAME03T = 2;        //タイプ名
    public const int SWIPEFONT = 3;                  //スワイプフォント
    public const int GIRLSSELECTTEXT = 4;            //グループ、タイプフォント
    public const int SWIPEAREA = 5;                  //スワイプ有効エリア
}
