/*
 * Defines named integer constants for a script-driven game: one SCRIPT_LABEL enum per script
 * namespace, plus the Garrimex group of display attributes, flip modes, layer numbers, depths,
 * update priorities and sound-effect priorities. Each SCRIPT_LABEL is a separate type, so the same
 * label name carries a different number in each namespace, and values from two namespaces cannot
 * be compared directly. Labels without explicit values take sequential numbers from zero, so each
 * number depends only on the label's position. Inserting or removing a member renumbers everything
 * after it. None of the declarations hold state or logic.
 */
namespace MissionEnd
{
    /// <summary>
    /// Values run from actManagerMissionEnd = 0 through FG_MM_704 = 16, then FINISH = 17 and
    /// LABEL_SKIP = 18; MAX_LABEL ends at 21, the count of members before it.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        actManagerMissionEnd,

        FG_MM_102,     // ゲーム開始
        FG_MM_104,     // ジェネレーション選択(ザンジバル)
        FG_MM_202,
        FG_MM_204,
        FG_MM_302,
        FG_MM_304,
        FG_MM_401,     // ボスチュートリアル01
        FG_MM_404,     // ボス初回戦(1回目)
        FG_MM_502,
        FG_MM_504,
        FG_MM_602,
        FG_MM_604,     // ボス初回戦(2回目)
        FG_MM_701,     // ジェネレーション選択
        FG_MM_702,
        FG_MM_703,

        FG_MM_704,     // ボス初回戦(3回目)


        FINISH,
        LABEL_SKIP,
        /// <summary>
        /// This script label is followed directly by its SKIP_ partner, so the partner's value is
        /// one higher, here 19 and 20.
        /// </summary>
        ep1_01_2_40ME_tower,
        SKIP_ep1_01_2_40ME_tower,
        MAX_LABEL,
    };
};

namespace MissionEvent
{
    /// <summary>
    /// MAX_LABEL is the only member, so it is 0 and this enum has no labels to count.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        MAX_LABEL,
    };
};

namespace Prologue
{
    /// <summary>
    /// actManagerPrologue is 0, FINISH lands at 45 and MAX_LABEL at 52, the number of members above
    /// it.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        actManagerPrologue,
        NEWGAME_START,
        USER_CREATE,
        PROLOGUE,
        START_GIRL_SELECT,
        OPENING,
        APPOINTED_REPORT,
        APPOINTED_REPORT2,
        UNIVERSE_MAP,
        MISSION_SELECT,
        FRIEND_SELECT,
        SORTIE_CHECK,
        MISSION_AREA,
        WITHDRAWAL_SELECT,
        BATTLE_START_ROUND1,
        MAIN_WAEPON,
        BATTLE_WIN_ROUND1,
        BATTLE_RESULT_ROUND1,
        WITHDRAWAL_SELECT2,
        BATTLE_START_ROUND2,
        BATTLE_RESULT_ROUND2,
        CCC_RETRUN,
        ENERGY_DOWN_END,
        ROBOT_DAMEGE_END,
        ROBOT_REPAIR,
        ROBOT_REPAIR_END,
        GACHA_TOP,
        GACHA_TOP_RETURN,
        GACHA_TOP_START,
        OVSERVATION,
        OVSERVATION_UNIVERSE,
        OVSERVATION_TIME_SAVING,
        OVSERVATION_GET_GIRL,
        GACHA_STAR_BADGE,
        WEAPON_CREATE,
        WEAPON_CREATE_RETURN,
        FACTORY,
        TEAM_SETTING,
        TEAM_SETTING_RETURN,
        TEAM_SCENE,
        TEAM_SETTING_AUTO,
        TEAM_SETTING_AUTO_END,
        TEAM_FATIGUE_RECOVERY,
        TEAM_SETTING_END,
        PROLOGUE_FINISH,
        FINISH,
        /// <summary>
        /// Each of the three ep1 labels is followed by its SKIP_ partner, giving the pairs 46 and
        /// 47, 48 and 49, and 50 and 51.
        /// </summary>
        ep1_01_0_0Telop,
        SKIP_ep1_01_0_0Telop,
        ep1_01_0_1Select_SB,
        SKIP_ep1_01_0_1Select_SB,
        ep1_01_0_2op_SCaptain,
        SKIP_ep1_01_0_2op_SCaptain,
        MAX_LABEL,
    };
};

namespace Garrimex
{
    /// <summary>
    /// NORMAL is 0 and MAX is 5, one past MONOCHROME, so MAX equals the number of attributes before
    /// it.
    /// </summary>
    public enum Attribute
    {
        NORMAL,
        PLUS,
        SCREEN,
        SEPIA,
        MONOCHROME,
        MAX,
    };
    /// <summary>
    /// H is 1 and V is 2, so HV's value 3 equals H and V combined bitwise, although the enum
    /// carries no Flags attribute.
    /// </summary>
    public enum Flip
    {
        NORMAL = 0,
        H,
        V,
        HV,
    };
    /// <summary>
    /// SpaceModel takes 9 implicitly, and BgModel's explicit 10 matches the next implicit value.
    /// After the jump to BACK = 29, MAIN and FRONT become 30 and 31.
    /// </summary>
    public enum Layer
    {
        SpaceMap = 8,
        SpaceModel,
        BgModel = 10,
        LOADER = 11,
        BACK = 29,
        MAIN,
        FRONT,
    };
    /// <summary>
    /// Depths rise from BACK at 0 to LOADER at 91, with gaps between most levels but FRONT and
    /// LOADER adjacent. They are separate numbers from the Layer enum of similar names, whose
    /// values differ.
    /// </summary>
    public static class LayerDepth
    {
        public const int BACK = 0;
        public const int SPACE_MAP = 10;
        public const int MAIN = 50;
        public const int CINEMA_CAMERA = 60;
        public const int CINEMA_AE = 80;
        public const int FRONT = 90;
        public const int LOADER = 91;
    };

    /// <summary>
    /// Every member has an explicit value, and the values run from 0 to 30 with no gaps or repeats.
    /// Adding a member in the middle means renumbering the members after it to keep the values
    /// unique. The blank lines only group the list and do not affect the numbers.
    /// </summary>
    public enum Priority
    {
        SYSTEM_UPDATE_START = 0,
        USER_PUSH_MASK = 1,          // プッシュ通知操作
        USER_POPUP_MAIN = 2,          // ポップアップの入力
        USER_BATTLE_INPUT = 3,          // 戦闘時の入力
        USER_UNIVERSE = 4,          // 宇宙マップの入力

        SYSTEM_SCENE_MAIN = 5,          // シーンの更新
        USER_WEBAPI_MAIN = 6,          // Web通信結果の判定
        USER_WEBAPI_QUEUE = 7,          // 次の通信要求

        SYSTEM_SCRIPT_MAIN = 8,          // メインスクリプト
        USER_SCENE_MAIN = 9,          // シーンごとの更新
        USER_MAINMENU_BACK = 10,         // メインメニュー背景
        USER_MAINMENU_MAIN = 11,         // メインメニュー
        USER_MAINMENU_FRONT = 12,         // メインメニュー前面
        USER_BATTLE_MAIN = 13,         // 戦闘本体
        USER_BATTLE_SPACE = 14,         // 宇宙の描画
        USER_BATTLE_INFOMATION = 15,         // 戦闘インフォメーションの描画
        USER_BATTLE_CINEMA = 16,         // シネマの描画
        USER_CINEMA_TRANSITION = 17,         // シネマのトランジション
        USER_AE_DISP = 18,         // 演出用のエフェクト(飛行機雲など)

        SYSTEM_AE_DISP = 19,         // OS起動中の演出用エフェクト
        USER_BATTLE_CONSOLE = 20,         // 戦闘コンソールの描画
        USER_LOADER = 21,         // シーンのロード中用
        SYSTEM_LOADER = 22,         // OS最初のロード中用

        USER_POPUP_DISP = 23,         // ポップアップの描画
        USER_TUTORIAL_GUIDE = 24,         // チュートリアルガイド表示
        SYSTEM_LOADER_GAUGE = 25,         // ロードゲージが表示される
        USER_CONNECTING_ICON = 26,         // 通信中アイコンの描画
        USER_TOUCH_EFFECT = 27,         // タップ時のエフェクトの描画
        USER_SOUND_SYSTEM = 28,         // サウンドシステム
        USER_RESTART_TASK = 29,         // リスタート命令待ち

        SYSTEM_DEBUG_DISP = 30,         // OS最後のデバッグ用
    };
    /// <summary>
    /// BATTLE_SE and DEFALUT both hold 128, so code given one of them cannot tell it from the
    /// other; SYS_SE at 1 and CINEMA_SE at 100 are the only smaller values.
    /// </summary>
    public static class SePriority
    {
        public const int SYS_SE = 1;
        public const int CINEMA_SE = 100;
        public const int BATTLE_SE = 128;
        public const int DEFALUT = 128;
    };
}

namespace SystemEventStart
{
    /// <summary>
    /// actManagerSystemEventStart is 0, and EV_SG01 to EV_005 take 1 to 13. FINISH is 14,
    /// SCRIPT_END is 15 and MAX_LABEL is 68.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        actManagerSystemEventStart,

        EV_SG01, // ディメンジョ誕生
        EV_SG02, // ステーションお披露目
        EV_SG03, // マバタキ分離(ステーション開放)
        EV_SG04, // 職員誕生
        EV_SG05, // ビームカノン改造
        EV_SG06, // 研究所チュートリアル
        EV_SG07, // 陸戦研究所改造
        EV_SG08, // ビームカノンチュートリアル
        EV_SG11, // 百日紅銀河へ

        EV_001,  // 初歩改造チュートリアル
        EV_002,  // ビームスプレッド改造
        EV_003,  // つきしろチュートリアル
        EV_005,  // ビームスプレッドチュートリアル

        FINISH,
        SCRIPT_END,

        EV_001_Xmass_00start,
        SKIP_EV_001_Xmass_00start,
        EV_002_newyear_00start,
        SKIP_EV_002_newyear_00start,
        /// <summary>
        /// Names ending in a number plus sel1, sel2, sel3 or sel_end sit between a start label and
        /// its SKIP_ partner. Here that puts the SKIP_ label three above its start label rather
        /// than one.
        /// </summary>
        EV_003_famitsu_00start,
        EV_003_famitsu_00start12sel1,
        EV_003_famitsu_00start13sel_end,
        SKIP_EV_003_famitsu_00start,
        EV_005_sidonia_00start,
        SKIP_EV_005_sidonia_00start,
        EV_011_alpha_00start,
        SKIP_EV_011_alpha_00start,
        EV_020_alpha_00start,
        SKIP_EV_020_alpha_00start,
        EV_SG01_StarGazer_00start,
        SKIP_EV_SG01_StarGazer_00start,
        EV_SG02_StarGazer_00start,
        SKIP_EV_SG02_StarGazer_00start,
        EV_SG03_StarGazer_00start,
        SKIP_EV_SG03_StarGazer_00start,
        EV_SG04_sdust_00start,
        EV_SG04_sdust_00start55sel1,
        EV_SG04_sdust_00start56sel2,
        EV_SG04_sdust_00start57sel3,
        EV_SG04_sdust_00start58sel_end,
        SKIP_EV_SG04_sdust_00start,
        EV_SG05_alpha_00start,
        EV_SG05_alpha_00start48sel1,
        EV_SG05_alpha_00start49sel2,
        EV_SG05_alpha_00start50sel3,
        EV_SG05_alpha_00start51sel_end,
        SKIP_EV_SG05_alpha_00start,
        EV_SG06_alpha_00start,
        EV_SG06_alpha_00start101sel1,
        EV_SG06_alpha_00start102sel2,
        EV_SG06_alpha_00start103sel3,
        EV_SG06_alpha_00start104sel_end,
        SKIP_EV_SG06_alpha_00start,
        /// <summary>
        /// This block holds two sel runs, 37 to 40 and 74 to 77, so its SKIP_ label is nine above
        /// the start label.
        /// </summary>
        EV_SG07_alpha_00start,
        EV_SG07_alpha_00start37sel1,
        EV_SG07_alpha_00start38sel2,
        EV_SG07_alpha_00start39sel3,
        EV_SG07_alpha_00start40sel_end,
        EV_SG07_alpha_00start74sel1,
        EV_SG07_alpha_00start75sel2,
        EV_SG07_alpha_00start76sel3,
        EV_SG07_alpha_00start77sel_end,
        SKIP_EV_SG07_alpha_00start,
        EV_SG08_alpha_00start,
        EV_SG08_alpha_00start81sel1,
        EV_SG08_alpha_00start82sel_end,
        SKIP_EV_SG08_alpha_00start,
        MAX_LABEL,
    };
}
;

namespace TitleEvent
{
    /// <summary>
    /// As in MissionEvent, MAX_LABEL is the only member and equals 0.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        MAX_LABEL,
    };
};

namespace UniverseEvent
{
    /// <summary>
    /// actManagerUniverse is 0 and the AREA_ labels take 1 to 16. FINISH is 17, SCRIPT_END is 18
    /// and MAX_LABEL is 55.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        actManagerUniverse,

        AREA_M001,
        AREA_M002,
        AREA_M003,
        AREA_M004,
        AREA_M005,
        AREA_M006,
        AREA_M007,
        AREA_E104,
        AREA_E105,   // 味方基地23
        AREA_E106,   // 味方基地43
        AREA_E107,   // 味方基地44
        AREA_E108,   // 味方基地49（25のクリア用）
        AREA_E003,
        AREA_E005,   // 味方基地Queen(つきしろ)
        AREA_B001,   // 味方基地1
        AREA_B002,   // 味方基地2

        FINISH,
        SCRIPT_END,

        ep1_01_1_10AS_tower,
        SKIP_ep1_01_1_10AS_tower,
        ep1_02_1_10AS_fool,
        SKIP_ep1_02_1_10AS_fool,
        ep1_03_1_10AS_Speedstar,
        SKIP_ep1_03_1_10AS_Speedstar,
        ep1_04_1_10AS_Death,
        SKIP_ep1_04_1_10AS_Death,
        ep1_05_1_10AS_fool,
        SKIP_ep1_05_1_10AS_fool,
        ep1_06_1_10AS_Death,
        SKIP_ep1_06_1_10AS_Death,
        ep1_07_1_10AS_tower,
        SKIP_ep1_07_1_10AS_tower,
        EV_003_famitsu_10AS_Executioner,
        SKIP_EV_003_famitsu_10AS_Executioner,
        EV_005_alpha_10AS_Persuader,
        EV_005_alpha_10AS_Persuader72sel1,
        EV_005_alpha_10AS_Persuader73sel_end,
        SKIP_EV_005_alpha_10AS_Persuader,
        EV_SC01_0AS,
        SKIP_EV_SC01_0AS,
        EV_SC02_0AS,
        SKIP_EV_SC02_0AS,
        EV_SG04_sdust_10AS_Speedstar,
        SKIP_EV_SG04_sdust_10AS_Speedstar,
        EV_SG05_alpha_10AS_Lazy,
        SKIP_EV_SG05_alpha_10AS_Lazy,
        EV_SG06_alpha_10AS_Brightman,
        SKIP_EV_SG06_alpha_10AS_Brightman,
        EV_SG07_alpha_10AS_Brightman,
        SKIP_EV_SG07_alpha_10AS_Brightman,
        EV_SG08_alpha_10AS_Lazy,
        EV_SG08_alpha_10AS_Lazy21sel1,
        EV_SG08_alpha_10AS_Lazy22sel_end,
        SKIP_EV_SG08_alpha_10AS_Lazy,
        MAX_LABEL,
    };
};

namespace UniverseMapDiscovery
{
    /// <summary>
    /// Each MAP_ label is followed by its _DEBUG twin, so a map label has an odd value and its twin
    /// the next even one, for example MAP_AREA101 = 1 and MAP_AREA101_DEBUG = 2. FINISH is 27 and
    /// MAX_LABEL is 28.
    /// </summary>
    public enum SCRIPT_LABEL
    {
        actManagerUniverseMapDiscovery,
        MAP_AREA101,
        MAP_AREA101_DEBUG,
        MAP_AREA201,
        MAP_AREA201_DEBUG,
        MAP_AREA301,
        MAP_AREA301_DEBUG,
        MAP_AREA401,
        MAP_AREA401_DEBUG,
        MAP_AREA501,
        MAP_AREA501_DEBUG,
        MAP_AREA601,
        MAP_AREA601_DEBUG,
        MAP_AREA701,
        MAP_AREA701_DEBUG,
        MAP_PROBE_1,
        MAP_PROBE_1_DEBUG,
        MAP_PROBE_2,
        MAP_PROBE_2_DEBUG,
        MAP_PROBE_3,
        MAP_PROBE_3_DEBUG,
        MAP_PROBE_4,
        MAP_PROBE_4_DEBUG,
        MAP_PROBE_5,
        MAP_PROBE_5_DEBUG,
        MAP_PROBE_6,
        MAP_PROBE_6_DEBUG,

        FINISH,
        MAX_LABEL,
    };
}
