/*
 * Declares the numeric codes for talk commands, the branch command kinds, a branch position record
 * and the expressions used in conversations; nothing here has behaviour. CommandEnum counts up
 * from End = 0 to a closing MAX, while BRANCH_COMMAND and COMMU_FACE use a NONE = -1 and LENGTH
 * pair, so in each enum the last member equals the number of real members.
 */
using System.Text; // Encoding
using System.Xml.Serialization;
using UnityEngine;

//--------------------------------------------------------
public enum CommandEnum
{
    /// <summary>
    /// Each member takes its position as its value, so End is 0, TutorialEnd is 145 and MAX is 146;
    /// adding a command anywhere but just before MAX renumbers every later one, and a default
    /// CommandEnum is End.
    /// </summary>
    End = 0,
    Jump,
    Print,
    Wait,
    FadeIn,
    FadeOut,
    FadeWait,
    LoadScene,
    WaitScene,
    LoadWait,
    LoadClean,
    LoaderScreenOn,
    LoaderScreenOff,
    LoaderScreenTipsSet,
    ResourcesDelete,
    FlagSetEnable,
    FlagIsEnable,
    FlagSetComplete,
    FlagIsComplete,
    AtlasLoad,
    AtlasClear,
    AeLoad,
    AePlay,
    AeStop,
    AeWait,
    AeTapWait,
    AeClear,
    SetLayer,
    LayerCreate,
    LayerClear,
    LayerStart,
    LayerStop,
    LayerMove,
    LayerSetAe,
    MainMenuEnable,
    MainMenuEnableTap,
    BaseApiWait,
    BannerTextureWait,
    StoryBoardInit,
    StoryBoardMes,
    StoryBoardWait,
    StoryBoardClear,
    TalkSet,
    TalkClear,
    SysMesSet,
    SysMesClear,
    KeyWait,
    BgmPlay,
    BgmStop,
    SePlay,
    SeStop,
    VoicePlay,
    VoiceStop,
    CharLoad,
    CharLipLoad,
    CharDelete,
    CharDisp,
    CharHide,
    CharPos,
    CharFadeIn,
    CharFadeOut,
    CharFadeWait,
    BgLoad,
    BgDelete,
    BgDisp,
    BgHide,
    BgPos,
    BgFadeIn,
    BgFadeOut,
    BgFadeWait,
    ChoicesInit,
    ChoicesSet,
    ChoicesWait,
    ButtonPush,
    ButtonTap,
    ButtonEdge,
    ButtonLongTap,
    ButtonFlick,
    ButtonDelete,
    ButtonSpWeapon,
    ButtonUniverseMap,
    TouchOff,
    TouchOn,
    TouchEnable,
    EventSkip,
    MesBoxOk,
    MesBoxYesNo,
    MesBoxDispWait,
    MesBoxTapEnable,
    CutInCharaSet,
    CutInCharaClr,
    CutInCharaDel,
    CutInTelopSet,
    CutInTelopClr,
    CutInTelopDel,
    BattleStart,
    BattleEnd,
    BattleWait,
    BattlePause,
    BattleResume,
    BattleStageCheck,
    BattleGirlsIcon,
    MissionMapWaitState,
    MissionMapBaseWaitRoom,
    UniverseMapNew,
    UniverseMapListCheck,
    UniverseMapEventCheck,
    UniverseMapAreaCheck,
    UserFlagIsCheck,
    TopGirlsDisp,
    InformationDisp,
    CharEventEnd,
    CCC_ChangeRoom,
    CookingRecipeCheck,
    TeamUnitListStepWait,
    ObservationDockCheck,
    SystemEventCheck,
    QuestScrollEnable,
    TutorialMissionMapWait,
    TutorialMissionMapPause,
    TutorialMissionMapResume,
    TutorialBattleStart,
    TutorialBattleWait,
    TutorialBattlePause,
    TutorialBattleResume,
    TutorialBattleWeaponStart,
    TutorialBattleWeaponEnd,
    TutorialBattleWaitCinema,
    TutorialSortieWait,
    TutorialGachaWait,
    TutorialObservationCheck,
    TutorialObsTapHurryUp,
    TutorialTeamWait,
    TutorialTeamSetUpCheck,
    TutorialTeamStatusDisp,
    TutorialFactoryWait,
    TutorialFactoryArmsBuildCheck,
    TutorialFactoryRobotDamage,
    TutorialSubWeaponCreate,
    TutorialFactoryRepiarWait,
    TutorialFactoryRepiarDockCheck,
    TutorialFactoryRepiarTapHurryUp,
    TutorialSterEnergyDown,
    TutorialDummyItemSet,
    TutorialGetItem,
    TutorialEnd,
    MAX
}



//-----------------------------------------------
/** 進行ブランチコマンド **/
//-----------------------------------------------
public enum BRANCH_COMMAND
{
    /// <summary>
    /// FIX is 0 and CHECK_FLAG is 10, so LENGTH is 11.
    /// </summary>
    NONE = -1,
    FIX,
    PROBABILITY,
    TYPE_PROB,
    TWOTYPE_SUM,
    TYPE_ORG,
    STAR_PROB,
    PASSING,
    SEARCH,
    STAR_LV_SUM,
    LV_FLAGSHIP,
    CHECK_FLAG,
    LENGTH
}

//-----------------------------------------------
/** ブランチの座標データ **/
//-----------------------------------------------
public struct BranchData
{
    /// <summary>
    /// A default BranchData has pos and next_pos at 0 and command null, and copying one shares the
    /// same command array.
    /// </summary>
    public int pos;
    public int next_pos;
    public StartagyCommandBase[] command;
}

/**
 * 会話で使用する表情の種類
 */
public enum COMMU_FACE
{
    /// <summary>
    /// FACE01 is 0, so FACEnn has the value nn minus 1 (FACE12 is 11); BTL_ATTACK_FACE is 12,
    /// BTL_DAMAGE_FACE 13 and LENGTH 14. The comma after LENGTH is allowed by C# and adds no
    /// member.
    /// </summary>
    NONE = -1,
    FACE01,
    FACE02,
    FACE03,
    FACE04,
    FACE05,
    FACE06,
    FACE07,
    FACE08,
    FACE09,
    FACE10,
    FACE11,
    FACE12,
    BTL_ATTACK_FACE,
    BTL_DAMAGE_FACE,
    LENGTH,
}
