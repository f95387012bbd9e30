//---------------------------------
//              定数
//---------------------------------
public class  AeGirlsSelectTop {
    /// <summary>
    /// Values run 0 to 15 without gaps or repeats. Names shared with AeGirlsSelectCheck are
    /// numbered differently, e.g. CVNAME is 9 here and 22 there, so the values are not
    /// interchangeable.
    /// </summary>
    public const int GIRLSPOSMAIN = 0;                  //▲
    public const int CVBACK02 = 1;                      //　・声優 背景
    public const int CVBACK01 = 2;                      //　・声優 背景
    public const int CV = 3;                            //　・声優
    public const int VOICEBUTTON = 4;                   //　・ボイスボタン
    public const int BUTTONCENTERR = 5;                 //ボタンセンター右
    public const int BUTTONCENTERL = 6;                 //ボタンセンター左
    public const int CELECTFONT = 7;                    //キャラセレクトフォント  
    public const int BUTTONPOS = 8;                     //ボタン位置
    public const int CVNAME = 9;                        //　・声優名
    public const int NAMESETBASE = 10;                  //　・名前土台
    public const int GIRLSNAME = 11;                    //　・ガーディアン名
    /// <summary>
    /// TYPEn equals 16 minus n, from TYPE4 at 12 to TYPE1 at 15, three lower than the same names in
    /// AeGirlsSelectCheck.
    /// </summary>
    public const int TYPE4 = 12;                        //　・タイプ
    public const int TYPE3 = 13;                        //　・タイプ
    public const int TYPE2 = 14;                        //　・タイプ
    public const int TYPE1 = 15;                        //　・タイプ
}
