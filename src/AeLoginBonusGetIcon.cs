//---------------------------------
//              定数
//---------------------------------
public class AeLoginBonusGetIcon {    
    /// <summary>
    /// As in AeLoginBonusCheckIcon, LOOP through CIRCLE are 0 to 3 and the CELLEF entries restart
    /// at 0; CELLEFn equals 6 minus n.
    /// </summary>
    public const int LOOP = 0;                    //ループアニメ
    public const int GET2 = 1;                    //取得画像２
    public const int GET1 = 2;                    //取得画像１
    public const int CIRCLE = 3;                  //待機画像
    public const int CELLEF6 = 0;                 //セル画像エフェクト６
    public const int CELLEF5 = 1;                 //セル画像エフェクト５
    public const int CELLEF4 = 2;                 //セル画像エフェクト４
    public const int CELLEF3 = 3;                 //セル画像エフェクト３
    public const int CELLEF2 = 4;                 //セル画像エフェクト２
    public const int CELLEF1 = 5;                 //セル画像エフェクト１
    /// <summary>
    /// CIRCLELINEn equals 10 minus n and CIRCLEWHITEn equals 14 minus n, four higher than the same
    /// names in AeLoginBonusCheckIcon, so the two classes' values are not interchangeable.
    /// </summary>
    public const int CIRCLELINE4 = 6;             //丸線画像４
    public const int CIRCLELINE3 = 7;             //丸線画像３
    public const int CIRCLELINE2 = 8;             //丸線画像２
    public const int CIRCLELINE1 = 9;             //丸線画像１
    public const int CIRCLEWHITE4 = 10;           //丸白画像４
    public const int CIRCLEWHITE3 = 11;           //丸白画像３
    public const int CIRCLEWHITE2 = 12;           //丸白画像２
    public const int CIRCLEWHITE1 = 13;           //丸白画像１
    /// <summary>
    /// The get-circle entries come in the order 1, 4, 3EF, 3, 2, EF at 14 to 19, so their values do
    /// not follow the suffix.
    /// </summary>
    public const int GETCIRCLE1 = 14;             //取得丸画像１
    public const int GETCIRCLE4 = 15;             //取得丸画像４
    public const int GETCIRCLE3EF = 16;           //取得丸画像３エフェクト
    public const int GETCIRCLE3 = 17;             //取得丸画像３
    public const int GETCIRCLE2 = 18;             //取得丸画像２
    public const int GETCIRCLEEF = 19;            //取得丸画像エフェクト
    public const int GETFONT = 20;                //取得画像文字
    public const int GETFONTEF2 = 21;             //取得文字画像エフェクト２
    public const int GETFONTEF = 22;              //取得文字画像エフェクト１
    /// <summary>
    /// The cell effect parts form three descending groups at 23 to 31; the third group holds 3_4,
    /// 3_2 and 3_1, so EFCELL3_1 is 31.
    /// </summary>
    public const int EFCELL1_3 = 23;              //セルエフェクト素材１_３
    public const int EFCELL1_2 = 24;              //セルエフェクト素材１_２
    public const int EFCELL1_1 = 25;              //セルエフェクト素材１_１
    public const int EFCELL2_3 = 26;              //セルエフェクト素材２_３
    public const int EFCELL2_2 = 27;              //セルエフェクト素材２_２
    public const int EFCELL2_1 = 28;              //セルエフェクト素材２_１
    public const int EFCELL3_4 = 29;              //セルエフェクト素材３_４
    public const int EFCELL3_2 = 30;              //セルエフェクト素材３_２
    public const int EFCELL3_1 = 31;              //セルエフェクト素材３_１
    /// <summary>
    /// EF_LINE2 and EF_LINE1 are 32 and 33, and the brackets repeat the check icon's two descending
    /// runs fifteen higher, 4 to 1 at 34 to 37 and 8 to 5 at 38 to 41.
    /// </summary>
    public const int EF_LINE2 = 32;               //線画像２
    public const int EF_LINE1 = 33;               //線画像１
    public const int EF_BRACKETS4 = 34;           //括弧画像４
    public const int EF_BRACKETS3 = 35;           //括弧画像３
    public const int EF_BRACKETS2 = 36;           //括弧画像２
    public const int EF_BRACKETS1 = 37;           //括弧画像１
    public const int EF_BRACKETS8 = 38;           //括弧画像８
    public const int EF_BRACKETS7 = 39;           //括弧画像７
    public const int EF_BRACKETS6 = 40;           //括弧画像６
    public const int EF_BRACKETS5 = 41;           //括弧画像５
}
