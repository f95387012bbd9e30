//---------------------------------
//              定数
//---------------------------------
public class AeLinkSelect{
    /// <summary>
    /// Values run 0 to 30 without gaps or repeats; BLACKn equals 3 minus n and LINKTARGETLINEn
    /// equals 5 minus n, both counting down in name as the value rises.
    /// </summary>
    public const int BLACK3 = 0;                //黒下地エフェクト3
    public const int BLACK2 = 1;                //黒下地エフェクト2
    public const int BLACK1 = 2;                //黒下地エフェクト1
    public const int LINKTARGETLINE2 = 3;       //ターゲット線エフェクト2
    public const int LINKTARGETLINE1 = 4;       //ターゲット線エフェクト1
    public const int LINKTARGETFONT = 5;        //ターゲットフォント
    public const int MINIBASEHPBASE = 6;        //HPバー枠背景
    public const int MINIHPBARD = 7;            //HPバー枠背景
    public const int MINIHPBAR = 8;             //HPバー枠背景
    /// <summary>
    /// The maximum and current HP each take five digit places, ones through ten-thousands, in
    /// ascending place order; the maximum digits are 9 to 13, the slash 14, and each current digit
    /// is its maximum digit plus six, e.g. MINIEHP1MAX100 is 11 and MINIEHP1NOW100 is 17.
    /// </summary>
    public const int MINIEHP1MAX1 = 9;          //素材HPの最大値の1の位
    public const int MINIEHP1MAX10 = 10;        //素材HPの最大値の10 の位
    public const int MINIEHP1MAX100 = 11;       //素材HPの最大値の100 の位
    public const int MINIEHP1MAX1000 = 12;      //素材HPの最大値の1000の位
    public const int MINIEHP1MAX10000 = 13;     //素材HPの最大値の10000の位
    public const int MINIEHPSLASH = 14;         //素材HPのスラッシュ
    public const int MINIEHP1NOW1 = 15;         //素材HPの現在値の1の位
    public const int MINIEHP1NOW10 = 16;        //素材HPの現在値の10 の位
    public const int MINIEHP1NOW100 = 17;       //素材HPの現在値の100 の位
    public const int MINIEHP1NOW1000 = 18;      //素材HPの現在値の1000の位
    public const int MINIEHP1NOW10000 = 19;     //素材HPの現在値の10000の位
    public const int BASEB = 20;                //リンク素材背景
    public const int BASEU = 21;                //リンク素材背景
    public const int GIRLSHEX = 22;             //ガチャの玉
    /// <summary>
    /// LINKSELECTPARTSn equals 26 minus n and LINKBARBASEn equals 29 minus n, so each set of three
    /// counts down in name.
    /// </summary>
    public const int LINKSELECTPARTS3 = 23;     //リンク追加分素材3
    public const int LINKSELECTPARTS2 = 24;     //リンク追加分素材2 
    public const int LINKSELECTPARTS1 = 25;     //リンク追加分素材1
    public const int LINKBARBASE3 = 26;         //リンクバー枠3
    public const int LINKBARBASE2 = 27;         //リンクバー枠2
    public const int LINKBARBASE1 = 28;         //リンクバー枠1
    public const int LINKBAR = 29;              //リンクバー 
    public const int LINKSELECTFONT = 30;       //リンクフォント
}
