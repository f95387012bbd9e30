//---------------------------------
//              定数
//---------------------------------
public class AeLoginBonusCheckIcon {    
    /// <summary>
    /// LOOP through CIRCLE form one series, 0 to 3, and the CELLEF entries start a second series at
    /// 0 again, so equal numbers here name different things and the two series cannot share one
    /// switch.
    /// </summary>
    public const int LOOP = 0;                    //ループアニメ
    public const int CHECK2 = 1;                  //チェック画像２
    public const int CHECK1 = 2;                  //チェック画像１
    public const int CIRCLE = 3;                  //待機画像
    public const int CELLEF2 = 0;                 //セル画像エフェクト２
    public const int CELLEF1 = 1;                 //セル画像エフェクト１
    /// <summary>
    /// CIRCLELINEn equals 6 minus n and CIRCLEWHITEn equals 10 minus n, both counting down in name,
    /// while CHECKCIRCLE1 to 3 count up from 10 to 12.
    /// </summary>
    public const int CIRCLELINE4 = 2;             //丸線画像４
    public const int CIRCLELINE3 = 3;             //丸線画像３
    public const int CIRCLELINE2 = 4;             //丸線画像２
    public const int CIRCLELINE1 = 5;             //丸線画像１
    public const int CIRCLEWHITE4 = 6;            //丸白画像４
    public const int CIRCLEWHITE3 = 7;            //丸白画像３
    public const int CIRCLEWHITE2 = 8;            //丸白画像２
    public const int CIRCLEWHITE1 = 9;            //丸白画像１
    public const int CHECKCIRCLE1 = 10;           //チェック丸画像１
    public const int CHECKCIRCLE2 = 11;           //チェック丸画像２
    public const int CHECKCIRCLE3 = 12;           //チェック丸画像３
    public const int CHECKMARK = 13;              //チェックマーク画像
    public const int EFCELL1 = 14;                //セルエフェクト素材１
    public const int EFCELL2 = 15;                //セルエフェクト素材２
    public const int EFCELL3 = 16;                //セルエフェクト素材３
    public const int EF_LINE2 = 17;               //線２
    public const int EF_LINE1 = 18;               //線１
    /// <summary>
    /// The brackets fall into two descending runs, 4 to 1 at 19 to 22 and 8 to 5 at 23 to 26, so
    /// EF_BRACKETS1 is 22 and EF_BRACKETS5 is 26.
    /// </summary>
    public const int EF_BRACKETS4 = 19;           //括弧画像４
    public const int EF_BRACKETS3 = 20;           //括弧画像３
    public const int EF_BRACKETS2 = 21;           //括弧画像２
    public const int EF_BRACKETS1 = 22;           //括弧画像１
    public const int EF_BRACKETS8 = 23;           //括弧画像８
    public const int EF_BRACKETS7 = 24;           //括弧画像７
    public const int EF_BRACKETS6 = 25;           //括弧画像６
    public const int EF_BRACKETS5 = 26;           //括弧画像５
}
