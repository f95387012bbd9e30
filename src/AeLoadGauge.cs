//---------------------------------
//              定数
//---------------------------------
public class AeLoadGauge {     
    /// <summary>
    /// CIRCLEn equals 4 minus n, so CIRCLE4 is 0 and CIRCLE1 is 3.
    /// </summary>
    public const int CIRCLE4 = 0;        //波紋エフェクト４
    public const int CIRCLE3 = 1;        //波紋エフェクト３
    public const int CIRCLE2 = 2;        //波紋エフェクト２
    public const int CIRCLE1 = 3;        //波紋エフェクト１
    public const int GAUGEEF = 4;        //エフェクトゲージ
    public const int GAUGEBASE1_1 = 5;   //ゲージベース１_１
    public const int GAUGE = 6;          //ゲージ
    public const int LOADINGPERCENT = 7; //ロード％
    /// <summary>
    /// The three load digits run in ascending place order, ones at 8, tens at 9, hundreds at 10.
    /// </summary>
    public const int LOADN1 = 8;         //ロードページ文字１の位
    public const int LOADN10 = 9;        //ロードページ文字10の位
    public const int LOADN100 = 10;      //ロードページ文字100の位 
}
