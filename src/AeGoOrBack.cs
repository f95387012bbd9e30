//---------------------------------
//              定数
//---------------------------------
public class AeGoOrBack{           
    /// <summary>
    /// IN and LOOP form their own series, 0 and 1, and reuse the numbers of CIRCLE02 and CIRCLE01;
    /// one C# switch cannot hold case labels from both series, since equal constant labels do not
    /// compile.
    /// </summary>
    public const int IN = 0;                    //挿入       
    public const int LOOP = 1;                  //ループアニメ
    public const int CIRCLE02 = 0;              //丸２エフェクト
    public const int CIRCLE01 = 1;              //丸１エフェクト
    /// <summary>
    /// The button bases are not in suffix order: BTNBASE4 is 4 and BTNBASE3 is 5, so the suffix
    /// cannot be turned into the value by arithmetic.
    /// </summary>
    public const int BTNBASE1 = 2;              //ボタンベース１
    public const int BTNBASE2 = 3;              //ボタンベース２
    public const int BTNBASE4 = 4;              //ボタンベース４
    public const int BTNBASE3 = 5;              //ボタンベース３
    public const int BTNBASE5 = 6;              //ボタンベース５
    public const int BTNBASE6 = 7;              //ボタンベース６
    public const int BTNBASE7 = 8;              //ボタンベース７
    public const int BASEROOT = 9;              //土台

    /// <summary>
    /// RESOBASEn equals 14 minus n and RESOURCE0n equals 18 minus n, so resource 2 has base 12 and
    /// icon 16.
    /// </summary>
    public const int RESOBASE4 = 10;            //素材ベース４
    public const int RESOBASE3 = 11;            //素材ベース３
    public const int RESOBASE2 = 12;            //素材ベース２
    public const int RESOBASE1 = 13;            //素材ベース１
    public const int RESOURCE04 = 14;           //素材アイコン4
    public const int RESOURCE03 = 15;           //素材アイコン3
    public const int RESOURCE02 = 16;           //素材アイコン2
    public const int RESOURCE01 = 17;           //素材アイコン1
    /// <summary>
    /// Cost and possessed counts both run in the order 4, 1, 2, 3, and each possessed entry is its
    /// cost entry plus four: RESOURCE4COST is 18 and RESOURCE4 is 22.
    /// </summary>
    public const int RESOURCE4COST = 18;        //素材アイコン4必要数
    public const int RESOURCE1COST = 19;        //素材アイコン1必要数
    public const int RESOURCE2COST = 20;        //素材アイコン2必要数
    public const int RESOURCE3COST = 21;        //素材アイコン3必要数
    public const int RESOURCE4 = 22;            //素材アイコン4所持数
    public const int RESOURCE1 = 23;            //素材アイコン1所持数
    public const int RESOURCE2 = 24;            //素材アイコン2所持数
    public const int RESOURCE3 = 25;            //素材アイコン3所持数
    /// <summary>
    /// HINTn equals 29 minus n, from HINT3 at 26 to HINT1 at 28.
    /// </summary>
    public const int HINT3 = 26;                //動作3
    public const int HINT2 = 27;                //動作2
    public const int HINT1 = 28;                //動作1
    public const int HINTFONT = 29;             //説明フォント3
    public const int FORWARDTEXT = 30;          //レベルチェックテキスト
    public const int RETURNTEXT = 31;           //全て仲魔にもどすのテキスト
    public const int BATTLEBUTTON = 32;         //次へ（ボタンモデル）
    public const int FONT01 = 33;               //フォント１
    public const int BUTTONL = 34;              //ボタンL
    public const int FONT03 = 35;               //フォント3
    public const int SKIPBUTTON =36;            //スキップボタン
    public const int BATTLESKIPNUM =37;         //必要（バトルスキップボタン）
    public const int BATTLESKIPSPNUM =38;       //必要アイコン（バトルスキップボタン）
    public const int SKIPTICKETSP =39;          //バトルスキップチケット（所持数）
    public const int SKIPTICKET = 40;           //バトルスキップチケット（アイコン）
}
