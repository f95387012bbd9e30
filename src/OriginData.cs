/*
 * Holds every master-data table of the game in one static registry and builds the resource paths
 * and display names the rest of the game looks up. Init creates one instance of each table,
 * storing it both in a typed static property and in the DataList slot given by the LIST enum. Load
 * then starts a coroutine that loads those tables one at a time in LIST order and sets Ready only
 * when all of them have finished. Most name helpers turn an enum into a text key through a
 * dictionary and then read the loaded SysTexts table, so they need Init first and loaded text to
 * return real labels. The path helpers mostly join a fixed folder prefix to an ID and touch no
 * shared state.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Garrimex;

public class OriginData
{
    public const string PATH_ATLAS_ITEMICON             = "Atlas/ItemIcon/";        // アイテムアイコンのパス
    public const string PATH_ATLAS_ARMSTEAM             = "Atlas/ArmsTeam/";        // アームズチームアイコンのパス 
    public const string PATH_BOBJECT                    = "Model/BObject/";         // BObjectのパス  
    public const string PATH_BAOBJECT                   = "Model/BAObject/";        // BObject(AT連携)のパス 
    public const string PATH_EFFECT                     = "Model/Effect/";          // Effectのパス  
    public const string PATH_BG                         = "Model/BaseBattle/";      // BaseBattle用オブジェのパス  
    public const string PATH_MOTION                     = "Motion/Robot/";          // モーションセットのパス 
    public const string PATH_UNIVERSEMAP_AREA           = "Model/UniverseMap/";     // 地図モデル(エリアセット)のパス
    public const string PATH_FIELDOBJECT                = "Model/FieldObject/";     // フィールド用壁（絶対的な壁とかの細かい壁）のパス
    public const string PATH_ATLAS_COOKICON             = "Atlas/CookIcon/";        // 料理アイコンのパス 
    public const string PATH_ATLAS_FOOICON              = "Atlas/FoodIcon/";        // 食材アイコンのパス
    /// <summary>
    /// RobotsToListAtlas and RobotToGGListPath both prefix this folder, so they return identical
    /// paths for the same ID.
    /// </summary>
    public const string PATH_ATLAS_GGLIST               = "Atlas/GGList/";          // 一覧アイコンのパス

    // HPバー 割合
    public const float Yellow   = 0.6f;
    /// <summary>
    /// Both thresholds are strict lower bounds in RateToHpColor: a rate must be above 0.6 for the
    /// first colour and above 0.3 for the second, so exactly 0.6 falls to the middle colour and
    /// exactly 0.3 to the last.
    /// </summary>
    public const float Red      = 0.3f;

    // 各項目のデータ参照リスト（Init()で初期化）
    private static BaseOrigin[] DataList = new BaseOrigin[41];

    // ELEMENT、ATTACK、WEAPONに対するアイコン名、テキスト名の辞書
    public static readonly Dictionary<ELEMENT_TYPE, string> ElementTypeToLabel = new Dictionary<ELEMENT_TYPE, string>
    {
        { ELEMENT_TYPE.PHYSICAL,     "ELEMENT_TYPE_PHYSICAL"  },
        { ELEMENT_TYPE.ENERGY,       "ELEMENT_TYPE_ENERGY"    },
        { ELEMENT_TYPE.GRAVITON,     "ELEMENT_TYPE_GRAVITON"  },
    };
    /// <summary>
    /// Values here and in ElementTypeToLabel are SysTexts keys, not display text; AttackTypeName
    /// and ElementTypeName read them, and a type missing from the dictionary makes the indexer
    /// throw KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<ATTACK_TYPE, string> AttackTypeToLabel = new Dictionary<ATTACK_TYPE, string>
    {
        { ATTACK_TYPE.SHOOT,    "ATTACK_TYPE_SHOOT"   },
        { ATTACK_TYPE.MELEE,    "ATTACK_TYPE_MELEE"   },
        { ATTACK_TYPE.GENERAL,  "ATTACK_TYPE_GENERAL" },
        { ATTACK_TYPE.SNIPE,    "ATTACK_TYPE_SNIPE"   },
        { ATTACK_TYPE.EA,       "ATTACK_TYPE_EA"      },
        { ATTACK_TYPE.EP,       "ATTACK_TYPE_EP"      },
        { ATTACK_TYPE.SEARCH,   "ATTACK_TYPE_SEARCH"  },
        { ATTACK_TYPE.ARMOR,    "ATTACK_TYPE_ARMOR"   },
        { ATTACK_TYPE.SPECIAL,  "ATTACK_TYPE_SPECIAL" },
    };
    public static readonly Dictionary<WEAPON_ICON, string> WeaponIconPath = new Dictionary<WEAPON_ICON, string>
    {
        { WEAPON_ICON.MELEE,          "WeaponIcon_Melee"         },
        { WEAPON_ICON.SINGLESHOT,     "WeaponIcon_SingleShot"    },
        { WEAPON_ICON.MULTISHOT,      "WeaponIcon_MultiShot"     },
        { WEAPON_ICON.RIFLE,          "WeaponIcon_Rifle"         },
        { WEAPON_ICON.LUNCHER,        "WeaponIcon_Luncher"       },
        { WEAPON_ICON.MISILE,         "WeaponIcon_Misile"        },
        { WEAPON_ICON.DEVICE,         "WeaponIcon_Device"        },
        { WEAPON_ICON.INTERRUPTION,   "WeaponIcon_Interruption"  },
        { WEAPON_ICON.BIT_ATTACK,     "WeaponIcon_BitAttack"     },
        { WEAPON_ICON.SHIELD,         "WeaponIcon_Shield"        },
    };

    /// <summary>
    /// ResourceTypeName reads this map, and an enum value without an entry throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<RESOURCE_TYPE, string> ResourceTypeToLabel = new Dictionary<RESOURCE_TYPE, string>
    {
        { RESOURCE_TYPE.GRAVITON,     "RESOURCE_TYPE_GRAVITON"     },
        { RESOURCE_TYPE.PHOTON,       "RESOURCE_TYPE_PHOTON"       },
        { RESOURCE_TYPE.RAREMETAL,    "RESOURCE_TYPE_RAREMETAL"    },
        { RESOURCE_TYPE.NANOMACHINE,  "RESOURCE_TYPE_NANOMACHINE"  },
    };

    /// <summary>
    /// Holds the same four label keys as ResourceTypeToLabel, but keyed by the resource ID string,
    /// for callers that have only the ID text.
    /// </summary>
    public static readonly Dictionary<string, string> ResourceIDToLabel = new Dictionary<string, string>()
    {
        { "GRAVITON",     "RESOURCE_TYPE_GRAVITON"     },
        { "PHOTON",       "RESOURCE_TYPE_PHOTON"       },
        { "RAREMETAL",    "RESOURCE_TYPE_RAREMETAL"    },
        { "NANOMACHINE",  "RESOURCE_TYPE_NANOMACHINE"  },
    };

    // 料理の種別に対する名前リスト
    public static readonly Dictionary<COOKING_TYPE, System.Func<string>> CookingTypeToLabel = new Dictionary<COOKING_TYPE, System.Func<string>>
    {
        { COOKING_TYPE.CT_FAILED,    () => SysTexts[ "DICTIONARY_COOK_TYPE_FAILED" ]  },
        { COOKING_TYPE.CT_JAPAN,     () => SysTexts[ "DICTIONARY_COOK_TYPE_JAPAN"  ]  },
        { COOKING_TYPE.CT_WESTERN,   () => SysTexts[ "DICTIONARY_COOK_TYPE_WESTERN"]  },
        { COOKING_TYPE.CT_CHINE,     () => SysTexts[ "DICTIONARY_COOK_TYPE_CHINA"  ]  },
        { COOKING_TYPE.CT_SWEETS,    () => SysTexts[ "DICTIONARY_COOK_TYPE_SWEETS" ]  },
    };

    /// <summary>
    /// Maps maker and version to a revamp label, with versions 1 to 9 present for every maker. The
    /// lambdas read SysTexts only when invoked, which matters because this initializer runs before
    /// Init sets SysTexts. Version 1 is always empty, and NONE and UNKNOWN are empty at every
    /// version. A version outside 1 to 9 throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<GG_MAKER, Dictionary<int,System.Func<string>> > ArmsVersionLabel = new Dictionary<GG_MAKER, Dictionary<int, System.Func<string>>>
    {
        // メーカーなし
        {
            GG_MAKER.NONE,
            new Dictionary<int, System.Func<string>>
            {
                { 1, () => string.Empty },
                { 2, () => string.Empty },
                { 3, () => string.Empty },
                { 4, () => string.Empty },
                { 5, () => string.Empty },
                { 6, () => string.Empty },
                { 7, () => string.Empty },
                { 8, () => string.Empty },
                { 9, () => string.Empty },
            }
        },
        // レールガン搭載式
        {
            GG_MAKER.ZEUS,
            new Dictionary<int, System.Func<string>>
            {
                { 1, () => string.Empty },
                { 2, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_2"  ]  },
                { 3, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_3"  ]  },
                { 4, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_4"  ]  },
                { 5, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_5"  ]  },
                { 6, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_6"  ]  },
                { 7, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_7"  ]  },
                { 8, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_8"  ]  },
                { 9, () => SysTexts[ "ARMS_REVAMP_LABEL_ZEUS_9"  ]  },
            }
        },
        // セントペテルスブルグ式
        {
            GG_MAKER.CPI,
            new Dictionary<int, System.Func<string>>
            {
                { 1, () => string.Empty },
                { 2, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_2"  ]  },
                { 3, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_3"  ]  },
                { 4, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_4"  ]  },
                { 5, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_5"  ]  },
                { 6, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_6"  ]  },
                { 7, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_7"  ]  },
                { 8, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_8"  ]  },
                { 9, () => SysTexts[ "ARMS_REVAMP_LABEL_CPI_9"  ]  },
            }
        },
        // アマツ式
        {
            GG_MAKER.AMATSU,
            new Dictionary<int, System.Func<string>>
            {
                { 1, () => string.Empty },
                { 2, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_2"  ]  },
                { 3, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_3"  ]  },
                { 4, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_4"  ]  },
                { 5, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_5"  ]  },
                { 6, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_6"  ]  },
                { 7, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_7"  ]  },
                { 8, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_8"  ]  },
                { 9, () => SysTexts[ "ARMS_REVAMP_LABEL_AMATSU_9"  ]  },
            }
        },
        // ユニーク
        {
            GG_MAKER.UNKNOWN,
            new Dictionary<int, System.Func<string>>
            {
                { 1, () => string.Empty },
                { 2, () => string.Empty },
                { 3, () => string.Empty },
                { 4, () => string.Empty },
                { 5, () => string.Empty },
                { 6, () => string.Empty },
                { 7, () => string.Empty },
                { 8, () => string.Empty },
                { 9, () => string.Empty },
            }
        }
    };

    /// <summary>
    /// Index order is what RateToHpColor and StateToHpColor rely on: 0 above the Yellow threshold,
    /// 1 between Red and Yellow, 2 at or below Red.
    /// </summary>
    public static readonly Garrimex.ColorEx[] GetHpColor = new Garrimex.ColorEx[]
    {
        new Garrimex.ColorEx( 0x89FFE8FFu ),
        new Garrimex.ColorEx( 0xFFBE3CFFu ),
        new Garrimex.ColorEx( 0xFF3C1BFFu ),
    };

    /// <summary>
    /// Set false by Load and Clear, and set true only at the very end of InitCoroutine, after every
    /// table has reported Ready.
    /// </summary>
    public static bool Ready
    {
        get; private set;
    }
    // テキスト
    public static DataSysTexts SysTexts
    {
        // Null until Init runs DataEntry. Every name helper and every label lambda in this class
        // indexes it, so calling any of them earlier throws NullReferenceException.
        get; private set;
    }
    public static DataSysUrl Url
    {
        get; private set;
    }

    // Tips
    public static DataTips Tips
    {
        get; private set;
    }

    // 戦巫女
    public static DataGirls Girls
    {
        get; private set;
    }
    public static DataGirlsClasses GirlsClass
    {
        get; private set;
    }
    public static DataGirlsLevelCaps GirlsLevelCaps
    {
        get; private set;
    }

    // ロボット
    public static DataRobots Robots
    {
        get; private set;
    }
    public static DataRobotSkills RobotSkills
    {
        get; private set;
    }
    public static DataRobotsUsers RobotsUsers
    {
        get; private set;
    }
    public static DataRobotsLevelCaps RobotsLevelCaps
    {
        get; private set;
    }
    public static DataRobotsBoss RobotsBoss
    {
        get; private set;
    }
    public static DataRobotsBossParts RobotsBossParts
    {
        get; private set;
    }

    // ガシャ
    public static DataGachasDefaultBanner GachasDefaultBanner
    {
        get; private set;
    }

    // GG武器
    public static DataArms Arms
    { get;  private set; }
    public static DataArmEffects ArmEffects
    { get; private set; }
    public static DataArmsEffectActions ArmsEffectAction
    { get; private set; }
    public static DataArmsRecipes ArmsRecipes
    { get; private set; }
    public static DataArmSkills ArmSkills
    { get; private set; }
    public static DataArmsStarWeapons StarWeapons
    { get; private set; }
    public static DataArmsBuffers ArmsBuffers
    { get; private set; }
    public static DataArmsSPActs ArmsSPActs
    { get; private set; }

    // アイテム
    public static DataItems Items
    { get; private set; }
    public static DataMaterials Materials
    { get; private set; }

    // クエスト
    public static DataQuests Quests
    { get; private set; }

    // 料理
    public static DataCookings     Cookings
    { get; private set; }
    public static DataCookingFoods Foods
    { get; private set; }

    // 経験値
    public static DataExpPlayer ExpUser
    { get; private set; }
    public static DataExpGirls ExpGirls
    { get; private set; }
    public static DataExpRobots ExpRobots
    { get; private set; }
    
    // エリアとミッション
    public static DataMissions Missions
    { get; private set; }
    public static DataMissionAreas Areas
    { get; private set; }

    // ポジション
    public static DataPositions Positions
    { get; private set; }

    // バトルAI
    public static DataBattleAIs BattleAIs
    { get; private set; }

    // ランダム報酬
    public static DataRewards Rewards
    {
        get; private set;
    }

    // プルーブミッション
    public static DataProveMissions Proves
    {
        get; private set;
    }

    /// <summary>
    /// キーキャラ等から解放されるイベントフラグ
    /// </summary>
    public static DataEventFlags EventFlags
    {
        get; private set;
    }

    // ログインボーナス
    public static DataLoginBonuses LoginBonus
    {
        get; private set;
    }

    // 好感度イベント
    public static DataGirlsEvents GirlsEvents
    {
        get; private set;
    }

    // フィールド用オブジェ
    public static DataFieldObjects FieldObjects
    {
        get; private set;
    }

    // システムイベント
    public static DataSystemEvents SystemEvents
    {
        get; private set;
    }

    // オートネーム
    public static DataAutoNames AutoNames
    {
        get; private set;
    }

    /// <summary>
    /// データリストのエントリー
    /// </summary>
    private static void DataEntry()
    {
        // Each line both fills the DataList slot for its LIST value and sets the typed property,
        // so the two always refer to the same instance. All 41 LIST members before MAX get a slot
        // here, which the load and clear loops rely on because they index every slot.
        DataList[(int)LIST.DataSysTexts] = SysTexts = new DataSysTexts();
        DataList[(int)LIST.DataSysUrl] = Url = new DataSysUrl();
        DataList[(int)LIST.DataTips] = Tips = new DataTips();
        DataList[(int)LIST.DataGirls] = Girls = new DataGirls();
        DataList[(int)LIST.DataGirlsClasses] = GirlsClass = new DataGirlsClasses();
        DataList[(int)LIST.DataGirlsLevelCaps] = GirlsLevelCaps = new DataGirlsLevelCaps();
        DataList[(int)LIST.DataRobots] = Robots = new DataRobots();
        DataList[(int)LIST.DataRobotSkills] = RobotSkills = new DataRobotSkills();
        DataList[(int)LIST.DataRobotsUsers] = RobotsUsers = new DataRobotsUsers();
        DataList[(int)LIST.DataRobotsLevelCaps] = RobotsLevelCaps = new DataRobotsLevelCaps();
        DataList[(int)LIST.DataRobotsBoss] = RobotsBoss = new DataRobotsBoss();
        DataList[(int)LIST.DataRobotsBossParts] = RobotsBossParts = new DataRobotsBossParts();
        DataList[(int)LIST.DataGachasDefaultBanner] = GachasDefaultBanner = new DataGachasDefaultBanner();
        DataList[(int)LIST.DataArms] = Arms = new DataArms();
        DataList[(int)LIST.DataArmEffects] = ArmEffects = new DataArmEffects();
        DataList[(int)LIST.DataArmsEffectActions] = ArmsEffectAction = new DataArmsEffectActions();
        DataList[(int)LIST.DataArmsRecipes] = ArmsRecipes = new DataArmsRecipes();
        DataList[(int)LIST.DataArmSkills] = ArmSkills = new DataArmSkills();
        DataList[(int)LIST.DataArmsStarWeapons] = StarWeapons = new DataArmsStarWeapons();
        DataList[(int)LIST.DataArmsBuffers] = ArmsBuffers = new DataArmsBuffers();
        DataList[(int)LIST.DataArmsSPActs] = ArmsSPActs = new DataArmsSPActs();
        DataList[(int)LIST.DataItems] = Items = new DataItems();
        DataList[(int)LIST.DataMaterials] = Materials = new DataMaterials();
        DataList[(int)LIST.DataQuests] = Quests = new DataQuests();
        DataList[(int)LIST.DataCookings] = Cookings = new DataCookings();
        DataList[(int)LIST.DataCookingFoods] = Foods = new DataCookingFoods();
        DataList[(int)LIST.DataExpPlayer] = ExpUser = new DataExpPlayer();
        DataList[(int)LIST.DataExpGirls] = ExpGirls = new DataExpGirls();
        DataList[(int)LIST.DataExpRobots] = ExpRobots = new DataExpRobots();
        DataList[(int)LIST.DataMissions] = Missions = new DataMissions();
        DataList[(int)LIST.DataMissionAreas] = Areas = new DataMissionAreas();
        DataList[(int)LIST.DataPositions] = Positions = new DataPositions();
        DataList[(int)LIST.DataBattleAIs] = BattleAIs = new DataBattleAIs();
        DataList[(int)LIST.DataRewards] = Rewards = new DataRewards();
        DataList[(int)LIST.DataProveMissions] = Proves = new DataProveMissions();
        DataList[(int)LIST.DataEventFlags] = EventFlags = new DataEventFlags();
        DataList[(int)LIST.DataLoginBonuses] = LoginBonus = new DataLoginBonuses();
        DataList[(int)LIST.DataGirlsEvents] = GirlsEvents = new DataGirlsEvents();
        DataList[(int)LIST.DataFieldObjects] = FieldObjects = new DataFieldObjects();
        DataList[(int)LIST.DataSystemEvents] = SystemEvents = new DataSystemEvents();
        DataList[(int)LIST.DataAutoNames] = AutoNames = new DataAutoNames();
    }

    /// <summary>
    /// データリストのインスタンスを生成
    /// </summary>
    public static void Init()
    {
        // Must run before Load or Clear, because both call methods on every DataList entry and an
        // unfilled slot would throw NullReferenceException.
        DataEntry();
    }

    /// <summary>
    /// Only starts the work and returns at once; callers must poll Ready to know when the tables
    /// are usable. Sys.Instance has to exist to host the coroutine.
    /// </summary>
    public static void Load()
    {
        Ready = false;

        Sys.Instance.StartCoroutine( InitCoroutine() );      
    }

    /// <summary>
    /// Loads the tables strictly one after another in LIST order, so SysTexts is loaded first. If a
    /// table's Ready never turns true, the loop waits forever and OriginData.Ready stays false.
    /// </summary>
    private static IEnumerator InitCoroutine()
    {
        for ( int i = 0; i < DataList.Length; ++i ) 
        {
            // Set again before each table's Load rather than once before the loop.
            BaseLoader.EnableGauge = false;

            DataList[ i ].Load();
            // Yielding null re-checks the table once per frame until its own Ready flag turns
            // true.
            while ( DataList[ i ].Ready == false )
            {
                yield return null;
            }
            // Reports progress as a debug state that starts at 31 and increases by one per
            // finished table, so the last of the 41 tables gives 71.
            UserEntry.Deb.SetState( 31 + i );
        }

        // Runs only after the last table is ready, and Ready is raised after it, so anything
        // waiting on Ready also sees this call completed.
        Loader.Param.Clear( true );
        Ready = true;
    }

    public static void Clear()
    {
        for ( int i = 0; i < (int)LIST.MAX; ++i )
        {
            // Loops up to LIST.MAX, which equals the array length of 41, and calls Delete on each
            // table. The instances stay in place and the properties keep their references.
            DataList[ i ].Delete();
        }

        Ready = false;
    }

    public static void OnDestroy()
    {
        // After this, Init, Load and Clear all index a null array, so this has to be the last call
        // made on the class.
        DataList    = null;
    }

    /// <summary>
    /// ランダムで Tips を取得
    /// </summary>
    public static string GetTips()
    {
        // Unity's integer Random.Range excludes the upper bound, so with Tips.Length of 5 this
        // picks an index from 0 to 4.
        var rand = Random.Range( 0, Tips.Length );
        return Tips[ rand ];
    }

    #region Atlas，Model保有物への変換関数

    // 例) Girls : 134>Atlas/GirlsList/...
    public static string GirlsToAtlas( string girl, string folder )
    {
        // Example: girl "G01" with folder "GirlsList" gives "Atlas/GirlsList/G01".
        return ( "Atlas/" + folder + "/" + girl );
    }

    //フルイラストパス生成
    public static string GirlsToFullAtlasId( string girls )
    {
        return "Atlas/GirlsFull/" + girls;
    }

    //六角パス生成
    public static string GirlsToHexAtlas(string girls)
    {
        return "Atlas/GirlsHex/" + girls;
    }

    //カードパス生成
    public static string GirlsToCardAtlasId(string girls)
    {
        return "Atlas/GirlsCard/" + girls;
    }

    //カットインリンクリソース生成
    public static string GirlsToCutinLinkAtlas(string girls)
    {
        return "Atlas/GirlsCutInLink/" + girls;
    }

    //チームUIリソース生成
    public static string GirlsToTeamAtlas(string girls)
    {
        return "Atlas/GirlsTeam/" + girls;
    }

    //1.5イラストパス生成
    public static string GirlsToComBLAtlas(string girls)
    {
        return "Atlas/GirlsComBL/" + girls;
    }

    /// <summary>
    /// An empty face leaves off the suffix. Girls "G01", folder "Face" and face "smile" give
    /// "Ae/Face/G01_smile", while an empty face gives "Ae/Face/G01". Passing a null face throws,
    /// because face.Length is read.
    /// </summary>
    public static string GirlsToAe( string girls, string folder, string face = "" )
    {
        if( face.Length > 0 )
        {
            return ( "Ae/" + folder + "/" + girls + "_" + face );
        }
        else
        {
            return ( "Ae/" + folder + "/" + girls );
        }
    }

    public static string RobotsToAtlas(string robot, string folder)
    {
        // Same shape as GirlsToAtlas: "Atlas/" + folder + "/" + id.
        return ("Atlas/" + folder + "/" + robot);
    }

    // ロボット一覧UIアトラスリソースパス生成
    public static string RobotsToListAtlas(string robot)
    {
        return PATH_ATLAS_GGLIST + robot;
    }

    //チームUIアトラスリソースパス生成
    public static string RobotsToTeamAtlasId(string robot )
    {
        return "Atlas/GGTeam/" + robot;
    }

    public static string ArmsToListAtlas(string robot)
    {
        // Example: "A10" gives "Atlas/ArmsList/A10".
        return "Atlas/ArmsList/" + robot;
    }

    //アームズチームアトラスリソースパス生成
    public static string ArmsToTeamAtlasId(string robot )
    {
        return PATH_ATLAS_ARMSTEAM + robot;
    }

    //アームズカットインアトラスリソースパス生成
    public static string ArmsToCardAtlasId(string robot)
    {
        return "Atlas/ArmsCard/" + robot;
    }

    public static string RobotToGGListPath( string obj )
    {
        return PATH_ATLAS_GGLIST + obj;
    }

    /// <summary>
    /// The prefix can be swapped by callers; with the default, "R05" gives "Model/Robot/R05".
    /// </summary>
    public static string RobotsToModelPath( string robots, string preposition = "Model/Robot/" )
    {
        return ( preposition + robots );
    }

    public static string RobotsToBossModelPath( string robots, string preposition = "Model/Boss/" )
    {
        // Unlike RobotsToModelPath, this looks the ID up in the RobotsBoss table and uses that
        // entry's Model value, so RobotsBoss has to be loaded and must contain the ID.
        return ( preposition + RobotsBoss[ robots ].Model );
    }

    public static string ArmsToModelPath(string arms, string preposition = "Model/Arms/")
    {
        return (preposition + arms);
    }


    public static string MapNoToPath( string no )
    {
        // Adds no separator, so "07" gives "Param/map07".
        return ( "Param/map" + no );
    }

    public static string BaseBattleToModelPath( string field_obj_id )
    {
        // These three field-object helpers differ only in the folder constant they prepend to the
        // ID.
        return ( PATH_BG + field_obj_id );
    }

    public static string BObjectToModelPath( string field_obj_id )
    {
        return ( PATH_BOBJECT + field_obj_id );
    }

    public static string BAObjectToModelPath( string field_obj_id )
    {
        return ( PATH_BAOBJECT + field_obj_id );
    }

    public static string MapNoToStrategyMapPath( int no, string preposition = "Model/Env/")
    {
        // An int number is written in decimal, so 3 with the default prefix gives
        // "Model/Env/Map3".
        return ( preposition + "Map" + no.ToString() );
    }

    #endregion

    #region Ref-Data ( CSV parse data )

    // robot.csv RobotType参照
    public struct RobotTypeData
    {
        /// <summary>
        /// Index of the formation slot group. TANKER shares 0 with the FORWARD types while both
        /// BACKS types use 1, so this does not follow FormationTypeID one to one.
        /// </summary>
        public readonly int     FormationTypeNo;
        public readonly string  FormationTypeID;
        /// <summary>
        /// Suffix that RobotTypeToReplaceName appends to a base name.
        /// </summary>
        public readonly string  Number;
        public readonly string  IconPath;
        public readonly string  Label;

        /// <summary>
        /// Private, so the values in Dic are the only ones built through this constructor.
        /// </summary>
        private RobotTypeData( string formationTypeId, int formationTypeNo,  string number, string iconPath, string label )
        {
            this.FormationTypeID        = formationTypeId;
            this.FormationTypeNo        = formationTypeNo;
            this.Number                 = number;
            this.IconPath               = iconPath;
            this.Label                  = label;
        }

        /// <summary>
        /// GENERAL reuses ATTACKER's formation values and number "1" but has an empty icon path and
        /// its own label key. SNIPER and ELECTRONICWAR share the BACKS formation and differ only in
        /// number, icon and label.
        /// </summary>
        public static readonly Dictionary<ROBOT_TYPE, RobotTypeData> Dic = new Dictionary<ROBOT_TYPE, RobotTypeData>
        {
            { ROBOT_TYPE.ATTACKER,         new RobotTypeData( "FORWARD", 0, "1", "RobotType_Assault"   ,   "ROBOT_TYPE_ATTACKER"      ) },
            { ROBOT_TYPE.SNIPER,           new RobotTypeData( "BACKS"  , 1, "2", "RobotType_Snipe"     ,   "ROBOT_TYPE_SNIPER"        ) },
            { ROBOT_TYPE.ELECTRONICWAR,    new RobotTypeData( "BACKS"  , 1, "3", "RobotType_Scout"     ,   "ROBOT_TYPE_ELECTRONICWAR" ) },
            { ROBOT_TYPE.TANKER,           new RobotTypeData( "TANK"   , 0, "4", "RobotType_Tank"      ,   "ROBOT_TYPE_TANKER"        ) },
            { ROBOT_TYPE.GENERAL,          new RobotTypeData( "FORWARD", 0, "1", string.Empty          ,   "ROBOT_TYPE_TERM_GENERAL"  ) },
        };
    }

    #endregion
    #region Key types convert func ( base on refData path ) 

    ///<summary>ロボットのタイプ毎の名称取得</summary>
    public static string RobotTypeToReplaceName( string base_name, ROBOT_TYPE type )
    {
        // Example: base "RB" with SNIPER gives "RB2"; ATTACKER and GENERAL both give "RB1". A type
        // missing from Dic throws KeyNotFoundException.
        return base_name + OriginData.RobotTypeData.Dic[ type ].Number;
    }

    ///<summary>ロボットのタイプ毎のテキスト取得</summary>
    public static string RobotTypeLabelName( ROBOT_TYPE type )
    {
        // Goes through two lookups, enum to label key in Dic and then label key to text in
        // SysTexts.
        return SysTexts[ OriginData.RobotTypeData.Dic[ type ].Label ];
    }

    ///<summary>バトル用の属性の名称呼び出し</summary>
    public static string ElementTypeName( ELEMENT_TYPE type )
    {
        return SysTexts[ ElementTypeToLabel[ type ] ];
    }

    ///<summary>武器の攻撃属性の名称呼び出し</summary>
    public static string AttackTypeName( ATTACK_TYPE type )
    {
        return SysTexts[ AttackTypeToLabel[ type ] ];
    }

    ///<summary>移動タイプの名称呼び出し</summary>
    public static string MoveTypeName( MOVE_TYPE type )
    {
        // Covers only three values. Any other MOVE_TYPE falls through to the NEAR text.
        switch( type )
        {
        case MOVE_TYPE.NEAR:
            return SysTexts[ "MOVE_TYPE_NEAR" ];

        case MOVE_TYPE.MIDDLE:
            return SysTexts[ "MOVE_TYPE_MIDDLE" ];

        case MOVE_TYPE.FAR:
            return SysTexts[ "MOVE_TYPE_FAR" ];
        }
        return SysTexts[ "MOVE_TYPE_NEAR" ];
    }

    /// <summary>
    /// リソースタイプに応じた名称呼び出し
    /// </summary>
    /// <param name="type">リソースのタイプ</param>
    /// <returns>名称</returns>
    public static string ResourceTypeName( RESOURCE_TYPE type )
    {
        // Goes through the same two lookups as ElementTypeName, using the resource map.
        return SysTexts[ ResourceTypeToLabel[ type ] ];
    }

    ///<summary>カメラ動作 : 地上:通常攻撃 用のpath生成 : path </summary>
    public static string ArmsCinemaToPath( string obj, string type, string preposition = "Model/Camera/" )
    {
        // Example: obj "A10" and type "ATK" give "Model/Camera/A10_ATK"; the SP variant below
        // leaves off the type suffix.
        return preposition + obj + "_" + type;
    }

    ///<summary>カメラ動作 : 地上:SP演出 用のpath生成 : path </summary>
    public static string SpArmsCinemaToPath( string obj, string preposition = "Model/Camera/" )
    {
        return preposition + obj;
    }

    ///<summary>女の子からSP演出用Pathを作成</summary>
    public static string GirlsToSpMoviePath( string gid, string preposition = "" )
    {
        // The path is built first but thrown away for enemy-force girls, so callers must handle a
        // null return. Girls has to contain gid, or the lookup fails before the check.
        string path = preposition + gid + ".mp4";
        if( Girls[ gid ].Force == FORCE.ENEMY ) return null;
        return path;
    }

    #endregion

    #region ARMS REVAMP

    // バージョン名カラー
    public static string ArmsVersionLabelColor( int _version, int _max )
    {
        // Only exact equality picks the MAX colour key, so a version above _max gets the normal
        // colour.
        return _version ==  _max ? SysTexts[ "ARMS_REVAMP_LABEL_COLOR_MAX" ] : SysTexts[ "ARMS_REVAMP_LABEL_COLOR" ];
    }

    #endregion

    #region atlas pass generate

    public static string FoodsToPath( string obj )
    {
        return PATH_ATLAS_FOOICON + obj;
    }

    public static string CookToPath( string obj )
    {
        return PATH_ATLAS_COOKICON + obj;
    }


    ///<summary>アイテムのパスを生成する</summary>
    public static string ItemToIconPath( string obj )
    {
        return PATH_ATLAS_ITEMICON + obj;
    }

    ///<summary>素材アイテムのパスを生成する</summary>
    public static string MaterialToIconPath( string obj )
    {
        // Items, materials and resources all resolve into the same item-icon folder, so their IDs
        // share one namespace there.
        return PATH_ATLAS_ITEMICON + obj;
    }

    ///<summary>女の子の報酬アイコンのパス</summary>
    public static string RewardGirlToIconPath()
    {
        // The reward and currency icon helpers return fixed names in the item-icon folder and take
        // no input.
        return ( PATH_ATLAS_ITEMICON + "REWARD_GIRL" );
    }

    ///<summary>GGの報酬アイコンのパス</summary>
    public static string RewardGGToIconPath()
    {
        return ( PATH_ATLAS_ITEMICON + "REWARD_GGEAR" );
    }

    ///<summary>武具の報酬のパス</summary>
    public static string RewardArmsToIconPath()
    {
        return ( PATH_ATLAS_ITEMICON + "REWARD_WEAPON" );
    }

    ///<summary>スターバッジ数変更時のアイコン</summary>
    public static string StarBadgeItemIconPath()
    {
        return ( PATH_ATLAS_ITEMICON + "STARBADGE" );
    }

    ///<summary>スターバッジ消費時のアイコン</summary>
    public static string StarBadgeBuyItemIconPath()
    {
        return ( PATH_ATLAS_ITEMICON + "STARBADGE_PAY" );
    }

    /// <summary>
    ///  クレジットのアイコンのパスを生成する
    /// </summary>
    public static string CreditIconPath()
    {
        return ( PATH_ATLAS_ITEMICON + "Credits" );
    }

    /// <summary>
    /// 資源のアイコンのパスを生成する
    /// </summary>
    /// <param name="id">資源のID</param>
    public static string ResourceIconPath( string id )
    {
        return PATH_ATLAS_ITEMICON + id;
    }

    #endregion

    #region セットモーションパス生成

    public static string GetRobotMotionPath( string _ContolollerType )
    {
        return ( PATH_MOTION + _ContolollerType );
    }

    #endregion

    #region CinemaCutin

    public static string GetCinemaCutinAtlas( string gid, COMMU_FACE face )
    {
        // string.Format calls ToString on the enum, so this matches the Ae variant below, which
        // calls ToString explicitly. Example: gid "G01" with face X gives
        // "Atlas/GirlsCutInBL/G01_X".
        return( string.Format( "Atlas/GirlsCutInBL/{0}_{1}", gid, face ) );
    }

    public static string GetCinemaCutinAe( string gid, COMMU_FACE face )
    {
        return( string.Format( "Ae/GirlsCutInBL/{0}_{1}", gid, face.ToString() ) );
    }

    public static string GetComWinAe( string gid, COMMU_FACE face )
    {
        // Adds a "_COM_" infix, so gid "G01" with face X gives "Ae/GirlsComBL/G01_COM_X".
        return( string.Format( "Ae/GirlsComBL/{0}_COM_{1}", gid, face.ToString() ) );
    }

    #endregion

    #region VoicePath

    public static string GetVoicePath( string file, string gid )
    {
        // Groups voice files by girl ID folder: "Voice/" + gid + "/" + file.
        return ( "Voice/" + gid + "/" + file );
    }

    #endregion

    //空なら見つからない
    public static string GirlsNamaToGID( string name )
    {
        // Linear scan that compares names exactly, including case, and returns the ID of the first
        // girl in the list's enumeration order that matches. An empty string means no girl has
        // that name.
        foreach ( DataGirl girl in Girls.List.Values ) 
        {
            if( name == girl.Name ) return girl.ID;
        }
        
        return string.Empty;
    }

    // HPバー カラー( rate : 最大HP比 )
    public static Garrimex.ColorEx RateToHpColor( float _rate )
    {
        // _rate is HP over max HP. For example, 0.75 gives index 0, 0.45 gives index 1 and 0.2
        // gives index 2. A rate above 1 still gives 0, and NaN fails both tests, so it gives 2.
        if ( Yellow < _rate )
        {
            return GetHpColor[ 0 ];
        }
        else if ( Red < _rate )
        {
            return GetHpColor[ 1 ];
        }
        else
        {
            return GetHpColor[ 2 ];
        }
    }

    // HPバー カラー( HpState )
    public static Garrimex.ColorEx StateToHpColor( GameCalc.HP_STATE _state )
    {
        // Uses the state's integer value directly as the colour index; anything below 0 or at
        // least 3 returns the default ColorEx instead of throwing.
        if ( _state < 0 || GetHpColor.Length <= (int)_state ) return default( Garrimex.ColorEx );
        return GetHpColor[ (int)_state ];
    }

    /// <summary>
    /// Each member's value is both its DataList slot and its place in the load order. MAX evaluates
    /// to 41, which must stay equal to the DataList array size and to the number of DataEntry
    /// lines, because the load loop indexes every slot.
    /// </summary>
    private enum LIST
    {
        DataSysTexts = 0,
        DataSysUrl,
        DataTips,
        DataGirls,
        DataGirlsClasses,
        DataGirlsLevelCaps,
        DataRobots,
        DataRobotSkills,
        DataRobotsUsers,
        DataRobotsLevelCaps,
        DataRobotsBoss,
        DataRobotsBossParts,
        DataGachasDefaultBanner,
        DataArms,
        DataArmEffects,
        DataArmsEffectActions,
        DataArmsRecipes,
        DataArmSkills,
        DataArmsStarWeapons,
        DataArmsBuffers,
        DataArmsSPActs,
        DataItems,
        DataMaterials,
        DataQuests,
        DataCookings,
        DataCookingFoods,
        DataExpPlayer,
        DataExpGirls,
        DataExpRobots,
        DataMissions,
        DataMissionAreas,
        DataPositions,
        DataBattleAIs,
        DataRewards,     
        DataProveMissions,
        DataEventFlags,
        DataLoginBonuses,
        DataGirlsEvents,
        DataFieldObjects,
        DataSystemEvents,
        DataAutoNames,

        /// <summary>
        /// Marks the count of members and must stay last. A new table needs a member added before
        /// it, a larger DataList array and a matching DataEntry line.
        /// </summary>
        MAX,
    }
}
