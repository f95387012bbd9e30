//---------------------------------
//              定数
//---------------------------------
public class AeItemBox {
    /// <summary>
    /// Values run 0 to 31 without gaps or repeats; the window and button line parts at 0 to 16
    /// follow no single suffix formula, e.g. WIN2_2 is 1 and WIN2_1 is 4.
    /// </summary>
    public const int WIN4 = 0;                  //背景ウィンドウ4　　 
    public const int WIN2_2 = 1;                //ウィンドウライン2_2　　 
    public const int WIN3_1 = 2;                //内側ウィンドウ3_1　　 
    public const int WIN2_3 = 3;                //ウィンドウライン2_3　　 
    public const int WIN2_1 = 4;                //ウィンドウライン2_1　　 
    public const int WIN1_4 = 5;                //背景ウィンドウ1_4　　 
    public const int WIN1_3 = 6;                //背景ウィンドウ1_3　　 
    public const int WIN1_2 = 7;                //背景ウィンドウ1_2　　 
    public const int WIN1_1 = 8;                //背景ウィンドウ1_1　　 
    public const int LINE2 = 9;                 //ラインエフェクト2　　 
    public const int LINE1 = 10;                //ラインエフェクト1　　 
    public const int BTN_O2_2 = 11;             //ボタンライン2_2　　 
    public const int BTN_O2_1 = 12;             //ボタンライン2_1　　 
    public const int BTN_O1_4 = 13;             //ボタンライン1_4　　 
    public const int BTN_O1_3 = 14;             //ボタンライン1_3　　 
    public const int BTN_O1_2 = 15;             //ボタンライン1_2　　 
    public const int BTN_O1_1 = 16;             //ボタンライン1_1　　 
    public const int TEXTOK = 17;               //テキストの下線三角　　   
    public const int MAINTEXT = 18;             //メインのテキスト 
    public const int BUTTONOK = 19;             //  ボタンの説明　　 
    /// <summary>
    /// The three item slots share one four-entry layout, frame, item text, count text, icon area,
    /// so slot k starts at 20 plus four times k minus one: slot 3 gives ITEMFRAME3 28 and ICONAREA3
    /// 31.
    /// </summary>
    public const int ITEMFRAME1 = 20;           //ボタンの枠 　　 
    public const int ITEMTEXT1 = 21;            //ボタンのテキスト　　 
    /// <summary>
    /// COUNTTEXT entries share the ITEMTEXT label but are separate values one higher, 22 against 21
    /// in slot 1.
    /// </summary>
    public const int COUNTTEXT1 = 22;           //ボタンのテキスト　　 
    public const int ICONAREA1 = 23;            //アイコン表示用のUIパネル　　 
    public const int ITEMFRAME2 = 24;           //ボタンの枠 　　 
    public const int ITEMTEXT2 = 25;            //ボタンのテキスト　　 
    public const int COUNTTEXT2 = 26;           //ボタンのテキスト　　 
    public const int ICONAREA2 = 27;            //アイコン表示用のUIパネル　　 
    public const int ITEMFRAME3 = 28;           //ボタンの枠 　　 
    public const int ITEMTEXT3 = 29;            //ボタンのテキスト　　 
    public const int COUNTTEXT3 = 30;           //ボタンのテキスト　　 
    public const int ICONAREA3 = 31;            //アイコン表示用のUIパネル　　 
}
