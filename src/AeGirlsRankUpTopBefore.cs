//---------------------------------
//              定数
//---------------------------------
public class AeGirlsRankUpTopBefore {
    /// <summary>
    /// Values run 0 to 51 without gaps or repeats. Names shared with AeGirlsRankUpTopAfter have
    /// different numbers here, MATERIALWIN1 being 0 rather than 1, and this class has no ITEMICON
    /// entries, so its frames follow the window directly.
    /// </summary>
    public const int MATERIALWIN1 = 0;         //素材
    /// <summary>
    /// ITEMICONFRAMEn equals 7 minus n; the next runs keep that descending order in steps of six,
    /// SLASHMARKn being 13 minus n, NEED_NUMn 19 minus n and POSSESS_NUMn 25 minus n, so item 2
    /// uses 5, 11, 17 and 23.
    /// </summary>
    public const int ITEMICONFRAME6 = 1;       //素材
    public const int ITEMICONFRAME5 = 2;       //素材
    public const int ITEMICONFRAME4 = 3;       //素材
    public const int ITEMICONFRAME3 = 4;       //素材
    public const int ITEMICONFRAME2 = 5;       //素材
    public const int ITEMICONFRAME1 = 6;       //素材
    public const int SLASHMARK6 = 7;           //素材
    public const int SLASHMARK5 = 8;           //素材
    public const int SLASHMARK4 = 9;           //素材
    public const int SLASHMARK3 = 10;          //素材
    public const int SLASHMARK2 = 11;          //素材
    public const int SLASHMARK1 = 12;          //素材
    public const int NEED_NUM6 = 13;           //素材
    public const int NEED_NUM5 = 14;           //素材
    public const int NEED_NUM4 = 15;           //素材
    public const int NEED_NUM3 = 16;           //素材
    public const int NEED_NUM2 = 17;           //素材
    public const int NEED_NUM1 = 18;           //素材
    public const int POSSESS_NUM6 = 19;        //素材
    public const int POSSESS_NUM5 = 20;        //素材
    public const int POSSESS_NUM4 = 21;        //素材
    public const int POSSESS_NUM3 = 22;        //素材
    public const int POSSESS_NUM2 = 23;        //素材
    public const int POSSESS_NUM1 = 24;        //素材
    public const int ITEMTEXT = 25;            //注意テキスト
    /// <summary>
    /// A single CREDITSNUMBER at 26 precedes the icon and text here, whereas AeGirlsRankUpTopAfter
    /// has both CREDITSR and CREDITS.
    /// </summary>
    public const int CREDITSNUMBER = 26;       //　クレジット
    public const int CREDITSICON = 27;         //　クレジットアイコン
    public const int CREDITSTEXT = 28;         //　クレジットテキスト
    public const int RANKUPBTN3 = 29;          //ランクアップボタン3
    public const int RANKUPBTN2 = 30;          //ランクアップボタン2
    public const int RANKUPBTN1 = 31;          //ランクアップボタン1
    public const int RANKUPBTNFONT = 32;       //ランクアップボタンフォント
    /// <summary>
    /// BASESELECTBTNn equals 37 minus n for parts 4 to 1, while the plain BASESELECTBTN comes last
    /// at 51, after the hint group.
    /// </summary>
    public const int BASESELECTBTN4 = 33;      //基本性格変更ボタン4
    public const int BASESELECTBTN3 = 34;      //基本性格変更ボタン3
    public const int BASESELECTBTN2 = 35;      //基本性格変更ボタン2
    public const int BASESELECTBTN1 = 36;      //基本性格変更ボタン1     
    /// <summary>
    /// HINTBASEn equals 43 minus n; as in AeGirlsRankUpTopAfter, HINTFONT2 at 46 splits the hint
    /// run, so HINT4 is 45 and HINT3 is 47.
    /// </summary>
    public const int HINTBASE6 = 37;           //ヒント6の土台
    public const int HINTBASE5 = 38;           //ヒント5の土台
    public const int HINTBASE4 = 39;           //ヒント4の土台
    public const int HINTBASE3 = 40;           //ヒント3の土台
    public const int HINTBASE2 = 41;           //ヒント2の土台
    public const int HINTBASE1 = 42;           //ヒント1の土台
    public const int HINT6 = 43;               //ヒント6
    public const int HINT5 = 44;               //ヒント5
    public const int HINT4 = 45;               //ヒント4
    public const int HINTFONT2 = 46;           //ヒントフォント2
    public const int HINT3 = 47;               //ヒント3
    public const int HINT2 = 48;               //ヒント2
    public const int HINT1 = 49;               //ヒント1
    public const int HINTFONT = 50;            //ヒントフォント
    public const int BASESELECTBTN = 51;       //基本性格変更ボタン
}
