//---------------------------------
//              定数
//---------------------------------
public class AeGirlsRankUpTopAfter {
    /// <summary>
    /// Values run 0 to 120 without gaps or repeats. Many names also occur in AeGirlsRankUpTopBefore
    /// or AeGirlsRankUpStatus with other numbers, so a value from one class must not be used where
    /// another class's numbering is expected.
    /// </summary>
    public const int SGFULL = 0;               //キャラフル　
    public const int MATERIALWIN1 = 1;         //消すアイテムウィンドウ1
    /// <summary>
    /// The six frames count down in name as the value counts up: ITEMICONFRAMEn equals 8 minus n,
    /// so ITEMICONFRAME6 is 2 and ITEMICONFRAME1 is 7.
    /// </summary>
    public const int ITEMICONFRAME6 = 2;       //アイテム枠6
    public const int ITEMICONFRAME5 = 3;       //アイテム枠5
    public const int ITEMICONFRAME4 = 4;       //アイテム枠4
    public const int ITEMICONFRAME3 = 5;       //アイテム枠3
    public const int ITEMICONFRAME2 = 6;       //アイテム枠2
    public const int ITEMICONFRAME1 = 7;       //アイテム枠1
    /// <summary>
    /// The icons repeat the frame layout six higher, ITEMICONn equals 14 minus n; item 1 therefore
    /// has frame 7 and icon 13.
    /// </summary>
    public const int ITEMICON6 = 8;            //アイテムアイコン6
    public const int ITEMICON5 = 9;            //アイテムアイコン5
    public const int ITEMICON4 = 10;           //アイテムアイコン4                  
    public const int ITEMICON3 = 11;           //アイテムアイコン3
    public const int ITEMICON2 = 12;           //アイテムアイコン2
    public const int ITEMICON1 = 13;           //アイテムアイコン1
    /// <summary>
    /// Each following block of six keeps the same descending order and steps up by six: SLASHMARKn
    /// is 20 minus n, NEED_NUMn is 26 minus n, POSSESS_NUMRn is 32 minus n and POSSESS_NUMn is 38
    /// minus n.
    /// </summary>
    public const int SLASHMARK6 = 14;          //スラッシュマーク6
    public const int SLASHMARK5 = 15;          //スラッシュマーク5
    public const int SLASHMARK4 = 16;          //スラッシュマーク4
    public const int SLASHMARK3 = 17;          //スラッシュマーク3
    public const int SLASHMARK2 = 18;          //スラッシュマーク2
    public const int SLASHMARK1 = 19;          //スラッシュマーク1
    public const int NEED_NUM6 = 20;           //個数6
    public const int NEED_NUM5 = 21;           //個数5
    public const int NEED_NUM4 = 22;           //個数4
    public const int NEED_NUM3 = 23;           //個数3
    public const int NEED_NUM2 = 24;           //個数2
    public const int NEED_NUM1 = 25;           //個数1
    /// <summary>
    /// The R-suffixed possession run and the plain POSSESS_NUM run carry the same label but are
    /// distinct values exactly six apart, e.g. POSSESS_NUMR4 is 28 and POSSESS_NUM4 is 34.
    /// </summary>
    public const int POSSESS_NUMR6 = 26;       //所持数6
    public const int POSSESS_NUMR5 = 27;       //所持数5
    public const int POSSESS_NUMR4 = 28;       //所持数4
    public const int POSSESS_NUMR3 = 29;       //所持数3
    public const int POSSESS_NUMR2 = 30;       //所持数2
    public const int POSSESS_NUMR1 = 31;       //所持数1
    public const int POSSESS_NUM6 = 32;        //所持数6
    public const int POSSESS_NUM5 = 33;        //所持数5
    public const int POSSESS_NUM4 = 34;        //所持数4
    public const int POSSESS_NUM3 = 35;        //所持数3
    public const int POSSESS_NUM2 = 36;        //所持数2
    public const int POSSESS_NUM1 = 37;        //所持数1
    public const int ITEMTEXT = 38;            //注意テキスト
    /// <summary>
    /// CREDITSR and CREDITS carry the same label yet are separate numbers, 39 and 40, just as
    /// LVNEXTR and LVNEXT are 97 and 98.
    /// </summary>
    public const int CREDITSR = 39;            //　クレジット
    public const int CREDITS = 40;             //　クレジット
    public const int CREDITSICON = 41;         //　クレジットアイコン
    public const int CREDITSTEXT = 42;         //　クレジットテキスト
    public const int BASECHANGEBTN = 43;       //　基本性格変更ボタン
    /// <summary>
    /// The rank-up button parts count down in name from 3 at 44 to 1 at 46, then the font at 47 and
    /// RANKUPBTN at 48 close the group.
    /// </summary>
    public const int RANKUPBTN3 = 44;          //ランクアップボタン3
    public const int RANKUPBTN2 = 45;          //ランクアップボタン2
    public const int RANKUPBTN1 = 46;          //ランクアップボタン1
    public const int RANKUPBTNFONT = 47;       //ランクアップボタンフォント
    public const int RANKUPBTN = 48;           //ランクアップボタン
    /// <summary>
    /// HINTBASEn equals 55 minus n, so HINTBASE6 is 49 and HINTBASE1 is 54.
    /// </summary>
    public const int HINTBASE6 = 49;           //ヒント6の土台
    public const int HINTBASE5 = 50;           //ヒント5の土台
    public const int HINTBASE4 = 51;           //ヒント4の土台
    public const int HINTBASE3 = 52;           //ヒント3の土台
    public const int HINTBASE2 = 53;           //ヒント2の土台
    public const int HINTBASE1 = 54;           //ヒント1の土台
    /// <summary>
    /// The hint run follows no single formula: HINTFONT2 sits at 58 between HINT4 and HINT3, so
    /// HINT6 to HINT4 are 61 minus n and HINT3 to HINT1 are 62 minus n, e.g. HINT3 is 59.
    /// </summary>
    public const int HINT6 = 55;               //ヒント6
    public const int HINT5 = 56;               //ヒント5
    public const int HINT4 = 57;               //ヒント4
    public const int HINTFONT2 = 58;           //ヒントフォント2
    public const int HINT3 = 59;               //ヒント3
    public const int HINT2 = 60;               //ヒント2
    public const int HINT1 = 61;               //ヒント1
    public const int HINTFONT = 62;            //ヒントフォント
    /// <summary>
    /// GIRLSSTAWINn equals 73 minus n, running from GIRLSSTAWIN10 at 63 to GIRLSSTAWIN01 at 72.
    /// </summary>
    public const int GIRLSSTAWIN10 = 63;       //girls,joker,king,queenステータスウィンドウ10
    public const int GIRLSSTAWIN09 = 64;       //girls,joker,king,queenステータスウィンドウ9
    public const int GIRLSSTAWIN08 = 65;       //girls,joker,king,queenステータスウィンドウ8
    public const int GIRLSSTAWIN07 = 66;       //girls,joker,king,queenステータスウィンドウ7
    public const int GIRLSSTAWIN06 = 67;       //girls,joker,king,queenステータスウィンドウ6
    public const int GIRLSSTAWIN05 = 68;       //girls,joker,king,queenステータスウィンドウ5
    public const int GIRLSSTAWIN04 = 69;       //girls,joker,king,queenステータスウィンドウ4
    public const int GIRLSSTAWIN03 = 70;       //girls,joker,king,queenステータスウィンドウ3
    public const int GIRLSSTAWIN02 = 71;       //girls,joker,king,queenステータスウィンドウ2
    public const int GIRLSSTAWIN01 = 72;       //girls,joker,king,queenステータスウィンドウ1
    /// <summary>
    /// Each stat name is followed at plus one by its rank, and pairs step by two from LUCKY at 73
    /// to MELEE at 91. The stat order here is LUCKY, DEXTERITY, ELECT, SEARCH, GRAVITY, DEFENSE,
    /// ENERGY, SHOOT, PHYSICAL, MELEE, which differs from the order in AeGirlsSelectStatus.
    /// </summary>
    public const int LUCKY = 73;               //LUCKY   
    public const int LUCKYRANK = 74;           //LUCKYランク
    public const int DEXTERITY = 75;           //DEXTERITY     
    public const int DEXTERITYRANK = 76;       //DEXTERITYランク    
    public const int ELECT = 77;               //ELECT  
    public const int ELECTRANK = 78;           //ELECTランク    
    public const int SEARCH = 79;              //SEARCH     
    public const int SEARCHRANK = 80;          //SEARCHランク    
    public const int GRAVITY = 81;             //GRAVITY     
    public const int GRAVITYRANK = 82;         //GRAVITYランク   
    public const int DEFENSE = 83;             //DEFENSE     
    public const int DEFENSERANK = 84;         //DEFENSEランク    
    public const int ENERGY = 85;              //ENERGY     
    public const int ENERGYRANK = 86;          //ENERGYランク    
    public const int SHOOT = 87;               //SHOOT     
    public const int SHOOTRANK = 88;           //SHOOTランク    
    public const int PHYSICAL = 89;            //PHYSICAL    
    public const int PHYSICALRANK = 90;        //PHYSICALランク    
    public const int MELEE = 91;               //MELEE    
    public const int MELEERANK = 92;           //MELEEランク 
    /// <summary>
    /// EXP, ARROW and the two status fonts fill 93 to 96 between the stat pairs and the Lv group.
    /// </summary>
    public const int EXP = 93;                 //経験値   
    public const int ARROW = 94;               //矢印       
    public const int GIRLSSTAFONT2 = 95;       //ステータスフォント2
    public const int GIRLSSTAFONT1 = 96;       //ステータスフォント1
    public const int LVNEXTR = 97;             //LV枠       
    /// <summary>
    /// From LVNEXT through RANK1 each value is the AeGirlsRankUpStatus value plus 96, e.g. LV is 3
    /// there and 99 here, so the two blocks keep the same relative layout.
    /// </summary>
    public const int LVNEXT = 98;              //Lv枠           
    public const int LV = 99;                  //Lv
    public const int LVFONT = 100;             //Lvフォント
    public const int RANKMAX = 101;            //ランク最大
    /// <summary>
    /// RANKNEXTn equals 110 minus n and RANKn equals 118 minus n, so RANKNEXT5 is 105 and RANK5 is
    /// 113.
    /// </summary>
    public const int RANKNEXT8 = 102;          //次ランク8
    public const int RANKNEXT7 = 103;          //次ランク7
    public const int RANKNEXT6 = 104;          //次ランク6
    public const int RANKNEXT5 = 105;          //次ランク5
    public const int RANKNEXT4 = 106;          //次ランク4
    public const int RANKNEXT3 = 107;          //次ランク3
    public const int RANKNEXT2 = 108;          //次ランク2
    public const int RANKNEXT1 = 109;          //次ランク1
    public const int RANK8 = 110;              //ランク8
    public const int RANK7 = 111;              //ランク7
    public const int RANK6 = 112;              //ランク6
    public const int RANK5 = 113;              //ランク5
    public const int RANK4 = 114;              //ランク4
    public const int RANK3 = 115;              //ランク3
    public const int RANK2 = 116;              //ランク2
    public const int RANK1 = 117;              //ランク1
    /// <summary>
    /// RANKFONT, SGNAME and TYPEICON end the numbering at 118 to 120.
    /// </summary>
    public const int RANKFONT = 118;           //ランクフォント
    public const int SGNAME = 119;             //キャラ名
    public const int TYPEICON = 120;           //タイプ
}
