//---------------------------------
//              定数
//---------------------------------
public class AeGirlsSelectStatus {
    /// <summary>
    /// Values run 0 to 68 without gaps or repeats. STATUSWINn equals 5 minus n, so STATUSWIN5 is 0
    /// and STATUSWIN1 is 4.
    /// </summary>
    public const int STATUSWIN5 = 0;                        //ステータスWIN
    public const int STATUSWIN4 = 1;                        //ステータスWIN
    public const int STATUSWIN3 = 2;                        //ステータスWIN
    public const int STATUSWIN2 = 3;                        //ステータスWIN
    public const int STATUSWIN1 = 4;                        //ステータスWIN
    public const int STATUSFONT2 = 5;                       //ステータスフォント2
    /// <summary>
    /// From 6 to 65 the entries form ten blocks of six, one per stat, in the order LUCKY, ELECT,
    /// GRAVITY, ENERGY, PHYSICAL, DEXTERITY, SEARCH, DEFENSE, SHOOT, MELEE. A block starts at 6
    /// plus six times its position, and inside it come FRAME at +0, PLUSBAR +1, GROWBAR +2, _RANK
    /// +3, _MAX +4 and the stat name +5; for SHOOT, position 8, that gives 54 to 59.
    /// </summary>
    public const int LUCKYFRAME = 6;                        //幸枠
    public const int LUCKYPLUSBAR = 7;                      //LUCKYプラスバー
    public const int LUCKYGROWBAR = 8;                      //LUCKYバー
    public const int LUCKY_RANK = 9;                        //LUCKYランク
    public const int LUCKY_MAX = 10;                        //LUCKYMAX
    public const int LUCKY = 11;                            //LUCKY
    /// <summary>
    /// ELECT is position 1, so its block spans 12 to 17.
    /// </summary>
    public const int ELECTFRAME = 12;                       //電枠
    public const int ELECTPLUSBAR = 13;                     //ELECTプラスバー
    public const int ELECTGROWBAR = 14;                     //ELECTバー
    public const int ELECT_RANK = 15;                       //ELECTランク
    public const int ELECT_MAX = 16;                        //ELECTMAX
    public const int ELECT = 17;                            //ELECT
    /// <summary>
    /// GRAVITY is position 2, spanning 18 to 23.
    /// </summary>
    public const int GRAVITYFRAME = 18;                     //重枠
    public const int GRAVITYPLUSBAR = 19;                   //GRAVITYプラスバー
    public const int GRAVITYGROWBAR = 20;                   //GRAVITYバー
    public const int GRAVITY_RANK = 21;                     //GRAVITYランク
    public const int GRAVITY_MAX = 22;                      //GRAVITYMAX
    public const int GRAVITY = 23;                          //GRAVITY
    /// <summary>
    /// ENERGY is position 3, spanning 24 to 29.
    /// </summary>
    public const int ENERGYFRAME = 24;                      //自枠
    public const int ENERGYPLUSBAR = 25;                    //ENERGYプラスバー
    public const int ENERGYGROWBAR = 26;                    //ENERGYバー
    public const int ENERGY_RANK = 27;                      //ENERGYランク
    public const int ENERGY_MAX = 28;                       //ENERGYMAX
    public const int ENERGY = 29;                           //ENERGY
    /// <summary>
    /// PHYSICAL is position 4, spanning 30 to 35.
    /// </summary>
    public const int PHYSICALFRAME = 30;                    //物枠
    public const int PHYSICALPLUSBAR = 31;                  //PHYSICALプラスバー
    public const int PHYSICALGROWBAR = 32;                  //PHYSICALバー
    public const int PHYSICAL_RANK = 33;                    //PHYSICALランク
    public const int PHYSICAL_MAX = 34;                     //PHYSICALMAX
    public const int PHYSICAL = 35;                         //PHYSICAL
    /// <summary>
    /// DEXTERITY is position 5, spanning 36 to 41; in AeGirlsRankUpTopAfter it follows LUCKY
    /// instead, so a stat's number from one class cannot stand in for the other.
    /// </summary>
    public const int DEXTERITYFRAME = 36;                   //器枠
    public const int DEXTERITYPLUSBAR = 37;                 //DEXTERITYプラスバー
    public const int DEXTERITYGROWBAR = 38;                 //DEXTERITYバー
    public const int DEXTERITY_RANK = 39;                   //DEXTERITYランク
    public const int DEXTERITY_MAX = 40;                    //DEXTERITYMAX
    public const int DEXTERITY = 41;                        //DEXTERITY
    /// <summary>
    /// SEARCH is position 6, spanning 42 to 47.
    /// </summary>
    public const int SEARCHFRAME = 42;                      //捜枠
    public const int SEARCHPLUSBAR = 43;                    //SEARCHプラスバー
    public const int SEARCHGROWBAR = 44;                    //SEARCHバー
    public const int SEARCH_RANK = 45;                      //SEARCHランク
    public const int SEARCH_MAX = 46;                       //SEARCHMAX
    public const int SEARCH = 47;                           //SEARCH
    /// <summary>
    /// DEFENSE is position 7, spanning 48 to 53.
    /// </summary>
    public const int DEFENSEFRAME = 48;                     //防枠
    public const int DEFENSEPLUSBAR = 49;                   //DEFENSEプラスバー
    public const int DEFENSEGROWBAR = 50;                   //DEFENSEバー
    public const int DEFENSE_RANK = 51;                     //DEFENSEランク
    public const int DEFENSE_MAX = 52;                      //DEFENSEMAX
    public const int DEFENSE = 53;                          //DEFENSE
    /// <summary>
    /// SHOOT is position 8, spanning 54 to 59.
    /// </summary>
    public const int SHOOTFRAME = 54;                       //射枠
    public const int SHOOTPLUSBAR = 55;                     //SHOOTプラスバー
    public const int SHOOTGROWBAR = 56;                     //SHOOTバー
    public const int SHOOT_RANK = 57;                       //SHOOTランク
    public const int SHOOT_MAX = 58;                        //SHOOTMAX
    public const int SHOOT = 59;                            //SHOOT
    /// <summary>
    /// MELEE is the last block, position 9, ending the stat range at 65.
    /// </summary>
    public const int MELEEFRAME = 60;                       //技枠
    public const int MELEEPLUSBAR = 61;                     //MELEEプラスバー
    public const int MELEEGROWBAR = 62;                     //MELEEバー
    public const int MELEE_RANK = 63;                       //MELEEランク
    public const int MELEE_MAX = 64;                        //MELEEMAX
    public const int MELEE = 65;                            //MELEE
    /// <summary>
    /// The font and the two slashes come after every stat block, at 66 to 68, so inserting a stat
    /// block would shift them.
    /// </summary>
    public const int STATUSFONT = 66;                       //ステータスフォント
    public const int STATUSSLASH2 = 67;                     //ステータススラッシュ2
    public const int STATUSSLASH1 = 68;                     //ステータススラッシュ1
}
