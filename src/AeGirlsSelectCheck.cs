//---------------------------------
//              定数
//---------------------------------
public class AeGirlsSelectCheck {
    /// <summary>
    /// Values run 0 to 28 without gaps or repeats; names shared with AeGirlsSelectTop have other
    /// numbers here, for example GIRLSPOSMAIN is 2 here and 0 there.
    /// </summary>
    public const int BACKBLACK = 0;             //黒背景
    public const int BUTTONLINE = 1;            //ボタン線
    public const int GIRLSPOSMAIN = 2;          //▲
    /// <summary>
    /// The right and left button groups share one five-entry layout, three parts counting down, a
    /// font, then a position, so each left entry is the matching right entry plus five:
    /// BUTTONRIGHT1 is 5 and BUTTONLEFT1 is 10.
    /// </summary>
    public const int BUTTONRIGHT3 = 3;          //ロックボタン3
    public const int BUTTONRIGHT2 = 4;          //ロックボタン2
    public const int BUTTONRIGHT1 = 5;          //ロックボタン1
    public const int BTNFONT2 = 6;              //ボタンフォント2
    public const int BUTTONRIGHTPOS = 7;        //+ボタン位置
    public const int BUTTONLEFT3 = 8;           //配置ボタン3
    public const int BUTTONLEFT2 = 9;           //配置ボタン2
    public const int BUTTONLEFT1 = 10;          //配置ボタン1
    public const int BTNFONT1 = 11;             //ボタンフォント1
    public const int BUTTONLEFTPOS = 12;        //+ボタン位置
    public const int NAMESETBASE = 13;          //　・名前土台
    public const int GIRLSNAME = 14;            //　・ガーディアン名
    /// <summary>
    /// TYPEn equals 19 minus n, from TYPE4 at 15 to TYPE1 at 18.
    /// </summary>
    public const int TYPE4 = 15;                //　・タイプ
    public const int TYPE3 = 16;                //　・タイプ
    public const int TYPE2 = 17;                //　・タイプ
    public const int TYPE1 = 18;                //　・タイプ
    public const int CVBACK02 = 19;             //　・声優 背景
    public const int CVBACK01 = 20;             //　・声優 背景
    public const int CV = 21;                   //　・声優
    public const int CVNAME = 22;               //　・声優名
    public const int VOICEBUTTON = 23;          //　・ボイスボタン
    /// <summary>
    /// The message run has four entries with suffixes 5, 4, 3 and 1 at 24 to 27, so its values
    /// cannot be computed from the suffix.
    /// </summary>
    public const int MESSAGEWIN5 = 24;          //メッセージ5
    public const int MESSAGEWIN4 = 25;          //メッセージ4
    public const int MESSAGEWIN3 = 26;          //メッセージ3
    public const int MESSAGEWIN1 = 27;          //メッセージ1
    public const int COMMENT = 28;              //コメント
}
