/*
 * Shows a turnable globe of the opened areas and lets the player pick an area or a mission, then
 * warps the camera to it. Start begins async loads of the models, the atlas and the two list
 * animation players. Init builds the star list and the recommended missions from them, and
 * ListDisp picks the first screen. After that, Game runs whatever delegate SetGameFunc last
 * installed: Game_Top for input, LoaderStop's poller, a LookAtStar turn or the warp camera. Disp
 * draws only while mDisp is set. Filter buttons refill mActiveArea or mMissionList, and
 * SetVisivleScrollView rebuilds the scroll cells from them, with mBytesID choosing area cells (0)
 * or mission cells (1).
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Garrimex;
using FlagState = UserFlagData.STATE;

/// <summary>
/// A sortie sub-scene. The static Instance and the static challenge ids let other code reach it and
/// steer which area ListDisp jumps to.
/// </summary>
public class UniverseMap : ISortie
{
    #region Fields Inspector
    /// <summary>
    /// Tuning values read from mSortie.mUniverseMapField in Start. START_SPEED is compared with
    /// touch DeltaX, while MAX_SPEED and STOP_SPEED apply to mSpeed, which is added to the globe's
    /// y angle as degrees on each turn step.
    /// </summary>
    [Serializable]
    public class Field
    {
        public bool FromStarMap;
        public ScrollView mScrollView;
        public Camera ViewCamera;
        /// <summary>
        /// Overwritten by WarpStart with the globe's local Euler angles at the moment of the warp.
        /// </summary>
        public Vector3 Rotation;

        [Range( 0.0f, 960.0f )]
        public float AREANAME_DISP_X = 320.0f;
        /// <summary>
        /// Position of the first label. Each further label in one Disp pass sits 48 lower, so at
        /// the default the third label is drawn at y = 400 - 2*48 = 304.
        /// </summary>
        public Vector2 AREANAME_OFFSET = new Vector2( -800.0f, 400.0f );

        [Range(1, 40)]
        public float START_SPEED = 20.0f;
        [Range(1, 40)]
        public float MAX_SPEED = 10.0f;
        [Range(0.0f, 0.4f)]
        public float STOP_SPEED = 0.2f;
        [Range(95.0f, 100.0f)]
        public float DOWN_SPEED_RATE = 97.5f;
        [Range(0.01f, 0.125f)]
        public float TOUCH_ROTATE_RATE = 0.0425f;
    }
    #endregion

    /// <summary>
    /// Touch rotation state for Game_Top. NONE waits for a press, MANUAL follows the finger, and
    /// AUTO coasts with a decaying speed after a fast release.
    /// </summary>
    private enum ROTATE_MODE
    {
        NONE,
        MANUAL,
        AUTO,
    }

    /// <summary>
    /// Indexes into mAe, and Length sizes that array. LISTBASE is 0, so the mAe[0] calls elsewhere
    /// act on the list base player.
    /// </summary>
    private enum AE
    {
        LISTBASE,
        LISTBTN,
        Length,
    };

    /// <summary>
    /// The active list button. Game_Top compares each tapped button against it so that tapping the
    /// current filter again does not rebuild the list.
    /// </summary>
    private enum FILTER
    {
        ALLAREA,
        RECOMMENDED,
        FAVORITE,
        BATTLE,
        PROBE,
        ALLMISSION,
        Length,
    };

    /// <summary>
    /// When false, Disp draws nothing. SetGameFunc sets it along with every change of GameFunc.
    /// </summary>
    bool  mDisp;
    /// <summary>
    /// Current coasting speed in degrees per step, clamped to ±MAX_SPEED when a fling starts.
    /// </summary>
    float mSpeed;
    /// <summary>
    /// Picks the list content: 0 builds area cells from mActiveArea and 1 builds mission cells from
    /// mMissionList. It also indexes mUnivesrmapTabFont, which has two entries.
    /// </summary>
    int mBytesID = 0;
    /// <summary>
    /// Number of cells SetVisivleScrollView creates, taken from whichever list mBytesID selects.
    /// </summary>
    int mContentMax = 0;
    /// <summary>
    /// Area id the cell setup methods compare with to show the first list mark on an unfinished
    /// entry.
    /// </summary>
    string mNextArea = null;
    ROTATE_MODE mRotateMode = ROTATE_MODE.NONE;
    FILTER mFilter = FILTER.ALLAREA;

    /// <summary>
    /// Static, so it outlives this instance. ListDisp reads it, jumps to the matching open area
    /// once and then sets it back to null.
    /// </summary>
    static public string ChallengeID;
    /// <summary>
    /// When set, ListDisp converts it to an area id for ChallengeID. Mission cell taps store the
    /// tapped mission here before warping, and ListDisp does not clear it.
    /// </summary>
    static public string ChallengeMissionID;

    /// <summary>
    /// Text layout used by Disp for the star labels.
    /// </summary>
    Garrimex.Text.Environment mEnv = new Garrimex.Text.Environment( 32, TextAlignment.Left, -1.0f, -1.0f, 0.8f );

    AreaTypeDataDic mAreaTypeData = new AreaTypeDataDic();
    /// <summary>
    /// Per area type: a system text key, frame model path, list frame font and texture names, and
    /// lookups from a mission id to level, name, icon and flag. PROVE_AREA reads OriginData.Proves,
    /// while the other four entries read OriginData.Missions. The dictionary indexer throws
    /// KeyNotFoundException for a type with no entry.
    /// </summary>
    public class AreaTypeDataDic : Dictionary<AREA_TYPE, AreaTypeData>
    {
        public AreaTypeDataDic()
        {
            Add( AREA_TYPE.MAIN_AREA, new AreaTypeData(
                text: "UNIVERSEMAP_AREATYPE_MAIN",
                universeFrame: "Model/UniverseMap/UniverseFrame2",
                listFrameFont: "UniversemapListFrameFont1",
                listFrameTex: "UniversemapListFrame1",
                getMissionDifficulty: (string missionId) => { return OriginData.Missions[missionId].ProperLv; },
                getMissionName: (string missionId) => { return OriginData.Missions[missionId].Area; },
                getMissionIcon: (string missionId) => { return OriginData.Missions[missionId].Icon; },
                getMissionFlag: (string missionId) => { return UserData.UFlag[OriginData.Missions[missionId].ControlFlag]; }
            ) );

            Add( AREA_TYPE.EVENT_AREA, new AreaTypeData(
                text: "UNIVERSEMAP_AREATYPE_EVENT",
                universeFrame: "Model/UniverseMap/UniverseFrame4",
                listFrameFont: "UniversemapListFrameFont2",
                listFrameTex: "UniversemapListFrame2",
                getMissionDifficulty: (string missionId) => { return OriginData.Missions[missionId].ProperLv; },
                getMissionName: (string missionId) => { return OriginData.Missions[missionId].Area; },
                getMissionIcon: (string missionId) => { return OriginData.Missions[missionId].Icon; },
                getMissionFlag: (string missionId) => { return UserData.UFlag[OriginData.Missions[missionId].ControlFlag]; }
            ) );

            Add( AREA_TYPE.PROVE_AREA, new AreaTypeData(
                text: "UNIVERSEMAP_AREATYPE_PROVE",
                universeFrame: "Model/UniverseMap/UniverseFrame3",
                listFrameFont: "UniversemapListFrameFont4",
                listFrameTex: "UniversemapListFrame4",
                getMissionDifficulty: (string missionId) => { return OriginData.Proves[missionId].ProperLv; },
                getMissionName: (string missionId) => { return OriginData.Proves[missionId].Area; },
                getMissionIcon: (string missionId) => { return OriginData.Proves[missionId].Icon; },
                getMissionFlag: (string missionId) => { return UserData.UFlag[OriginData.Proves[missionId].ControlFlag]; }
            ) );

            Add( AREA_TYPE.WEEKLY_AREA, new AreaTypeData(
                text: "UNIVERSEMAP_AREATYPE_WEEKLY",
                universeFrame: "Model/UniverseMap/UniverseFrame1",
                listFrameFont: "UniversemapListFrameFont3",
                listFrameTex: "UniversemapListFrame3",
                getMissionDifficulty: (string missionId) => { return OriginData.Missions[missionId].ProperLv; },
                getMissionName: (string missionId) => { return OriginData.Missions[missionId].Area; },
                getMissionIcon: (string missionId) => { return OriginData.Missions[missionId].Icon; },
                getMissionFlag: (string missionId) => { return UserData.UFlag[OriginData.Missions[missionId].ControlFlag]; }
            ) );

            Add( AREA_TYPE.FREE_AREA, new AreaTypeData(
                text: "UNIVERSEMAP_AREATYPE_FREE",
                universeFrame: "Model/UniverseMap/UniverseFrame2",
                listFrameFont: "UniversemapListFrameFont1",
                listFrameTex: "UniversemapListFrame1",
                getMissionDifficulty: (string missionId) => { return OriginData.Missions[missionId].ProperLv; },
                getMissionName: (string missionId) => { return OriginData.Missions[missionId].Area; },
                getMissionIcon: (string missionId) => { return OriginData.Missions[missionId].Icon; },
                getMissionFlag: (string missionId) => { return UserData.UFlag[OriginData.Missions[missionId].ControlFlag]; }
            ) );
        }
    }

    /// <summary>
    /// Immutable bundle of one area type's assets and mission lookups. Every field is readonly and
    /// set only by the constructor.
    /// </summary>
    public class AreaTypeData
    {
        public readonly string mText;
        public readonly string mUniverseFrame;
        public readonly string mListFrameFont;
        public readonly string mListFrameTex;
        public readonly Func<string, int> GetMissionDifficulty;
        public readonly Func<string, string> GetMissionName;
        public readonly Func<string, string> GetMissionIcon;
        public readonly Func<string, UserFlagData> GetMissionFlag;

        public AreaTypeData(string text, string universeFrame, string listFrameFont, string listFrameTex, Func<string, int> getMissionDifficulty, Func<string, string> getMissionName, Func<string, string> getMissionIcon, Func<string, UserFlagData> getMissionFlag)
        {
            mText = text;
            mUniverseFrame = universeFrame;
            mListFrameFont = listFrameFont;
            mListFrameTex = listFrameTex;
            GetMissionDifficulty = getMissionDifficulty;
            GetMissionName = getMissionName;
            GetMissionIcon = getMissionIcon;
            GetMissionFlag = getMissionFlag;
        }
    }

    /// <summary>
    /// Filled by the async callbacks started in Start. Disp and Game_Top index it directly and
    /// expect both entries to be loaded.
    /// </summary>
    Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[(int)(AE.Length)];

    /// <summary>
    /// Left, centre and right layers of the currently highlighted filter button, or null before any
    /// highlight.
    /// </summary>
    Garrimex.AeLayerAtlas[] mActiveBtn = new Garrimex.AeLayerAtlas[3];

    /// <summary>
    /// Textures those three layers had before they were highlighted. ButtonChange writes them back
    /// when another button takes over the highlight.
    /// </summary>
    Garrimex.Atlas.Texture[] mBeforeTex = new Garrimex.Atlas.Texture[3];

    /// <summary>
    /// Opened areas found in Init, in scene order. mStarMapDispName holds their labels at the same
    /// indices, which Disp relies on.
    /// </summary>
    List<StarMapObj> mStarMapList = new List<StarMapObj>();
    /// <summary>
    /// Sorted area list behind the area cells. Game_Top maps scroll content index i back to
    /// mActiveArea[i].
    /// </summary>
    List<StarMapObj> mActiveArea = new List<StarMapObj>();
    /// <summary>
    /// Mission list behind the mission cells. Content index i maps to mMissionList[i], so both
    /// lists must be rebuilt together.
    /// </summary>
    List<MissionData> mMissionList = new List<MissionData>();

    /// <summary>
    /// Set in Awake only if still null, and cleared unconditionally in OnDestroy.
    /// </summary>
    public static UniverseMap Instance
    {
        get;
        private set;
    }

    GameObject mRotationObject = null;
    GameObject mNoticeEffect = null;
    Transform mRotationObjectTransform;
    /// <summary>
    /// Star picked by the last touch raycast or warp; WarpStart reads its transform and name.
    /// </summary>
    StarMapObj mStarMapCatch = null;

    Field mField;

    /// <summary>
    /// Delegate run by Game. A null value makes Game do nothing, which pauses all input handling.
    /// </summary>
    System.Action GameFunc = null;

    Atlas mAtlas;
    Atlas mAtlasBanner = null;
    BannerTextureManager mBannerManager = null;
    /// <summary>
    /// Label text per entry of mStarMapList, built once in Init with ConvertAll.
    /// </summary>
    string[] mStarMapDispName;
    /// <summary>
    /// Tab title textures, chosen by mBytesID (area list or mission list).
    /// </summary>
    string[] mUnivesrmapTabFont =
    {
        "UniversemapTabFont1",
        "UniversemapTabFont2",
    };
    /// <summary>
    /// Recommended missions, built once by GetRecommendedMission during Init.
    /// ShowRecommendedMission copies this list rather than recomputing it.
    /// </summary>
    List<MissionData> mRecMission = new List<MissionData>();
    /// <summary>
    /// Main menu tap seen by Game_Top, kept so the LoaderStop callback can pass it to
    /// mSortie.MenuTap.
    /// </summary>
    MainMenu.TEv mtev = null;

    /// <summary>
    /// One row of a mission list. It caches the mission's area id, its position in that area's
    /// mission list, its icon and its progress flag.
    /// </summary>
    class MissionData
    {
        public StarMapObj Area;
        public string ID;
        public string AreaID;
        public string Icon;
        public AREA_TYPE AreaType
        {
            // Looked up in OriginData.Areas on every read rather than cached.
            get { return OriginData.Areas[AreaID].AreaType; }
        }
        public int Index;
        public UserFlagData Flag;

        /// <summary>
        /// A null area is allowed, for missions whose area is not among the open stars, and a
        /// mission cell built from such a row is shown grayed.
        /// </summary>
        public MissionData( string id, StarMapObj area )
        {
            Area = area;
            ID = id;

            // With no star object, the area id is derived from the mission id, and the index comes
            // from the origin table's mission list for that area. The Proves table is used when
            // the area type is PROVE_AREA, and FindIndex gives -1 if the id is missing.
            if (Area == null)
            {
                AreaID = Dalrenex.Utility.ToAreaID(ID);

                Index = AreaType != AREA_TYPE.PROVE_AREA ? OriginData.Missions.GetByArea(AreaID).FindIndex(a => { return a.ID == ID; }) : OriginData.Proves.GetByArea(AreaID).FindIndex(a => { return a.ID == ID; });
            }
            else
            {
                // A star's GameObject name is its area id, and its mMission list gives the index.
                AreaID = Area.name;

                Index = Area.mMission.FindIndex( a => a == ID );
            }

            // Probe missions live in OriginData.Proves and all other missions live in
            // OriginData.Missions; this split recurs throughout the file.
            if (AreaType != AREA_TYPE.PROVE_AREA)
            {
                Icon = OriginData.Missions[ID].Icon;
                Flag = UserData.UFlag[OriginData.Missions[ID].ControlFlag];
            }
            else
            {
                Icon = OriginData.Proves[ID].Icon;
                Flag = UserData.UFlag[OriginData.Proves[ID].ControlFlag];
            }

            // Finished missions drop their new marker on the fetched flag object as a side effect
            // of building the row.
            if (Flag.Clear || Flag.End)
            {
                Flag.IsNew = false;
            }
        }
    };

    /// <summary>
    /// The first instance becomes Instance. The banner manager starts as the shared singleton and
    /// Start may replace it.
    /// </summary>
    void Awake()
    {
        if( Instance == null )
        {
            Instance = this;
        }

        mBannerManager = BannerTextureManager.Instance;
    }

    /// <summary>
    /// Only starts loads; Init later calls CreateInstance on these same model paths and reads mAe
    /// and mAtlas, so it relies on these loads having finished.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        mField = mSortie.mUniverseMapField;

        // Every frame model is requested up front, whichever area types turn out to be present.
        Loader.Model.CreateAsync( "Model/UniverseMap/universe", null );
        Loader.Model.CreateAsync( "Model/UniverseMap/UniversMapAreaSet", null );
        Loader.Model.CreateAsync( "Model/UniverseMap/UniverseFrame1", null );
        Loader.Model.CreateAsync( "Model/UniverseMap/UniverseFrame2", null );
        Loader.Model.CreateAsync( "Model/UniverseMap/UniverseFrame3", null );
        Loader.Model.CreateAsync( "Model/UniverseMap/UniverseFrame4", null);
        Loader.Model.CreateAsync( "Model/Effect/NoticeCursor", null );
        // Results arrive through callbacks, so mAtlas and the mAe entries stay null until their
        // loads complete.
        Loader.Atlas.CreateAsync( "Atlas/UniverseMap", ( Atlas atlas ) =>
        {
            mAtlas = atlas;
        } );

        {
            Loader.AePlayer.CreateAsync( "Ae/UniverseMapListBase", "Atlas/UniverseMap", ( AePlayer ae ) =>
            {
                mAe[ (int)( AE.LISTBASE ) ] = ae;
            } );
            Loader.AePlayer.CreateAsync( "Ae/UniverseMapListButton", "Atlas/UniverseMap", ( AePlayer ae ) =>
            {
                mAe[ (int)( AE.LISTBTN ) ] = ae;
            } );
        }

        // While an event is running, a separate banner manager is created over the temp data path
        // and starts loading the mini banner.
        if (SystemEvent.Holding)
        {
            mBannerManager = new BannerTextureManager("https://banner-cdn.example/production/banner/", Garrimex.File.TempDataPath);

            mBannerManager.LoadAsync(SystemEvent.MiniBanner);
        }
    }

    /// <summary>
    /// Chooses the first screen. A pending challenge warps straight to its area; otherwise the
    /// recommended list opens when the saved always-show option is on, or the bare globe with
    /// Game_Top input.
    /// </summary>
    public void ListDisp()
    {
        // A challenge mission id takes precedence and overwrites ChallengeID with the id of the
        // area that holds it.
        if (!string.IsNullOrEmpty(ChallengeMissionID))
        {
            ChallengeID = Dalrenex.Utility.ToAreaID(ChallengeMissionID);
        }

        if (!string.IsNullOrEmpty(ChallengeID))
        {

            // Only opened areas can be targets. An unknown or unopened id logs a warning, is
            // cleared, and falls through to the normal screen.
            StarMapObj star = mStarMapList.Find(a => a.name == ChallengeID);
            if (star == null)
            {
                Debug.LogWarning(ChallengeID + "に一致するエリアが無いため、エリアにジャンプ出来ません。");
                ChallengeID = null;
            }
            else
            {
                // ChallengeID is cleared after the warp begins so the jump happens once; the early
                // return skips the list setup.
                WarpStart(star);
                ChallengeID = null;
                return;
            }
        }

        // AllwaysShow is the list base check mark that Game_Top toggles and saves.
        if (UserData.UniverseMapData.AllwaysShow)
        {
            ShowRecommendedMission();
        }
        else
        {
            SetGameFunc(Game_Top);
        }
    }

    /// <summary>
    /// True only for MAIN_AREA entries whose MapID is below 9000.
    /// </summary>
    static bool NormalAreaAvailable( string a ) { return OriginData.Areas[a].AreaType == AREA_TYPE.MAIN_AREA && OriginData.Areas[a].MapID < 9000; }
    /// <summary>
    /// Comparison that orders area ids by descending MapID (b minus a).
    /// </summary>
    static int NormalAreaSortByMapID( string a, string b ) { return OriginData.Areas[b].MapID - OriginData.Areas[a].MapID; }

    /// <summary>
    /// Draws a label for each active star that is in front (world z above 0) and within
    /// ±AREANAME_DISP_X of the centre after conversion. Labels are stacked in list order with two
    /// white line segments leading to each star, and the list button and list base players are
    /// drawn last.
    /// </summary>
    public override void Disp()
    {
        if( mDisp )
        {
            int count = 0;
            for( int i = 0; i < mStarMapList.Count; ++ i )
            {
                StarMapObj star = mStarMapList[ i ];
                if( star.gameObject.activeSelf == false )
                {
                    continue;
                }

                // Stars at or behind z = 0 are skipped before projection, so stars on the far side
                // of the globe get no label.
                if( star.mTransform.position.z <= 0.0f )
                {
                    continue;
                }

                Vector2 screenPos = mField.ViewCamera.WorldToScreenPoint( star.mTransform.position );
                // Labels and lines are placed in the converted coordinate system, which is also
                // the one AREANAME_DISP_X and AREANAME_OFFSET use.
                Vector2 sxPos = Dalrenex.Utility.UnityToSxPosition( screenPos );

                if( -mField.AREANAME_DISP_X < sxPos.x && sxPos.x < mField.AREANAME_DISP_X )
                {
                    // 個別エリア
                    Vector2 pos = new Vector2( mField.AREANAME_OFFSET.x, mField.AREANAME_OFFSET.y - count * 48 );
                    // The leader bends at a point 100 units left of the star, at the label's
                    // height. The first segment runs flat from the label and the second drops to
                    // the star.
                    Vector2 midPos = new Vector2( sxPos.x - 100.0f, pos.y );
                    Garrimex.Fig.Line.Disp( pos.x, pos.y, midPos.x, midPos.y, Color.white );
                    Garrimex.Fig.Line.Disp( midPos.x, midPos.y, sxPos.x, sxPos.y, Color.white );
                    // The label index is the star's index in mStarMapList, which is valid because
                    // the names array was built from that list.
                    Garrimex.Text.Disp(mStarMapDispName[i], pos.x, pos.y + 2.0f, mEnv);

                    ++ count;
                }
            }

            // The list button player is drawn before the list base player, so the list base is
            // drawn over it.
            mAe[(int)(AE.LISTBTN)].Disp();
            mAe[(int)(AE.LISTBASE)].Disp();
        }
    }

    /// <summary>
    /// Runs the delegate chosen by SetGameFunc; the whole input flow switches by swapping this
    /// delegate.
    /// </summary>
    public override void Game()
    {
        if( GameFunc != null )
        {
            GameFunc();
        }
    }

    /// <summary>
    /// Top-level input. A main menu tap wins first. After that, only the first matching branch of
    /// the if/else chain is handled per call: filter buttons, the list button, taps inside an open
    /// list, and otherwise the event banner, star picking and globe rotation.
    /// </summary>
    private void Game_Top()
    {
        // Leaving for the main menu waits for LoaderStop, so pending loads finish before the menu
        // change.
        mtev = MainMenu.Tap(true);
        if (mtev != null)
        {
            LoaderStop(() =>
            {
                mSortie.MenuTap(mtev);
            });
            return;
        }

        // Filter buttons go through ButtonChange, whose callback gets true only when the button
        // was not highlighted. The list is rebuilt only in that case.
        if (mAe[(int)(AE.LISTBTN)]["RecommendedBtn"].Tap)
        {
            // おすすめ
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            if (mFilter != FILTER.RECOMMENDED)
            {
                ShowRecommendedMission();
            }
        }
        else if (mAe[(int)(AE.LISTBTN)]["FavoriteBtn"].Tap)
        {
            // 星図のお気に入り
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            if (mFilter != FILTER.FAVORITE)
            {
                // Favorites list: mission mode, built from the saved favorite slots with empty
                // slots skipped.
                ButtonChange(mAe[(int)(AE.LISTBTN)]["FavoriteBtnL"], mAe[(int)(AE.LISTBTN)]["FavoriteBtnC"], mAe[(int)(AE.LISTBTN)]["FavoriteBtnR"], (active) =>
                {
                    if (active)
                    {
                        mBytesID = 1;

                        mFilter = FILTER.FAVORITE;

                        mMissionList.Clear();
                        for (int i = 0; i < UserData.UniverseMapData.FavoriteMission.Length; i++)
                        {
                            string missionId = UserData.UniverseMapData.FavoriteMission[i];
                            if (!string.IsNullOrEmpty(missionId))
                            {
                                // A favorite whose mission is in no open star gets a null area, so
                                // its row is shown grayed and cannot be tapped to warp.
                                StarMapObj star = mStarMapList.Find(z => (z.mMission.Contains(missionId)));
                                mMissionList.Add(new MissionData(missionId, star));
                            }
                        }

                        // Only stars that hold at least one listed mission stay visible on the
                        // globe, and the rows are ordered by SortMission.
                        foreach (StarMapObj a in mStarMapList) a.gameObject.SetActive( mMissionList.Exists(b=>b.Area == a));
                        mMissionList.Sort(SortMission);
                        // mAe[0] is the list base player, which frames the scroll list.
                        mAe[0].Play();

                        SetVisivleScrollView( true, true, () => SetGameFunc(Game_Top) );
                    }
                } );
            }
        }
        else if (mAe[(int)(AE.LISTBTN)]["BattleBtn"].Tap)
        {
            // 戦闘マップ
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // Battle map list: area mode, with every open area except probe areas shown.
            if (mFilter != FILTER.BATTLE)
            {
                ButtonChange(mAe[(int)(AE.LISTBTN)]["BattleBtnL"], mAe[(int)(AE.LISTBTN)]["BattleBtnC"], mAe[(int)(AE.LISTBTN)]["BattleBtnR"], (active) =>
                {
                    if (active)
                    {
                        mBytesID = 0;

                        mFilter = FILTER.BATTLE;

                        foreach (StarMapObj a in mStarMapList) a.gameObject.SetActive(OriginData.Areas[a.name].AreaType != AREA_TYPE.PROVE_AREA);

                        mAe[0].Play();

                        SetVisivleScrollView(true, true, () => SetGameFunc(Game_Top));
                    }
                });
            }
        }
        else if (mAe[(int)(AE.LISTBTN)]["ProbeBtn"].Tap)
        {
            // 捜索マップ
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // Probe map list: area mode, with only PROVE_AREA stars shown.
            if (mFilter != FILTER.PROBE)
            {
                ButtonChange(mAe[(int)(AE.LISTBTN)]["ProbeBtnL"], mAe[(int)(AE.LISTBTN)]["ProbeBtnC"], mAe[(int)(AE.LISTBTN)]["ProbeBtnR"], (active) =>
                {
                    if (active)
                    {
                        mBytesID = 0;

                        mFilter = FILTER.PROBE;

                        foreach (StarMapObj a in mStarMapList) a.gameObject.SetActive(OriginData.Areas[a.name].AreaType == AREA_TYPE.PROVE_AREA);

                        mAe[0].Play();

                        SetVisivleScrollView(true, true, () => SetGameFunc(Game_Top));
                    }
                });
            }
        }
        else if (mAe[(int)(AE.LISTBTN)]["AllMissionBtn"].Tap)
        {
            // 全任務
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // All missions list: mission mode over every open star, using the Proves table for
            // probe areas and the Missions table for the rest.
            if (mFilter != FILTER.ALLMISSION)
            {
                ButtonChange(mAe[(int)(AE.LISTBTN)]["AllMissionBtnL"], mAe[(int)(AE.LISTBTN)]["AllMissionBtnC"], mAe[(int)(AE.LISTBTN)]["AllMissionBtnR"], (active) =>
                {
                    if (active)
                    {
                        mBytesID = 1;

                        mFilter = FILTER.ALLMISSION;

                        mMissionList.Clear();
                        for (int i = 0; i < mStarMapList.Count; ++i)
                        {
                            //ストーリーマップの場合
                            if (mStarMapList[i].mAreaType != AREA_TYPE.PROVE_AREA)
                            {
                                foreach (string eachMissionID in mStarMapList[i].mMission)
                                {
                                    var flag = UserData.UFlag[OriginData.Missions[eachMissionID].ControlFlag];
                                    // Only missions whose flag state is above the first state
                                    // value are listed.
                                    if ((int)(flag.State) > 0)
                                    {
                                        mMissionList.Add(new MissionData(eachMissionID, mStarMapList[i]));
                                    }
                                }
                            }
                            //捜索での場合
                            else
                            {
                                foreach (string eachMissionID in mStarMapList[i].mMission)
                                {
                                    var flag = UserData.UFlag[OriginData.Proves[eachMissionID].ControlFlag];
                                    if ((int)(flag.State) > 0)
                                    {
                                        mMissionList.Add(new MissionData(eachMissionID, mStarMapList[i]));
                                    }
                                }
                            }
                        }

                        // Every star is hidden first and then each star that holds a listed
                        // mission is shown again; a star with no listed missions stays hidden.
                        foreach (StarMapObj a in mStarMapList) a.gameObject.SetActive(false);
                        foreach (MissionData a in mMissionList) a.Area.gameObject.SetActive(true);
                        mMissionList.Sort(SortMission);
                        mAe[0].Play();

                        SetVisivleScrollView(true, true, () => SetGameFunc(Game_Top));
                    }
                });
            }
        }
        else if (ListBtnVisible && mAe[(int)(AE.LISTBTN)]["ListBtn"].Tap)
        {
            // 一覧
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");

            // The list button drops the highlight by calling ButtonChange with the three saved
            // pre-highlight textures, then returns to all areas with every star visible.
            ButtonChange(mBeforeTex[0], mBeforeTex[1], mBeforeTex[2]);

            mBytesID = 0;

            mFilter = FILTER.ALLAREA;

            foreach (StarMapObj a in mStarMapList) a.gameObject.SetActive(true);

            mAe[0].Stop();

            // Hiding goes through SetVisivleScrollView without a rebuild; its hide path also
            // resets the rotation mode.
            SetVisivleScrollView(false, false, () => SetGameFunc(Game_Top));
        }
        else if ( mField.mScrollView.gameObject.activeSelf )
        {
            // リスト表示中
            if ( mAe[(int)( AE.LISTBASE )]["ListCheckArea"].Tap )
            {
                // チェック切り替え
                Dalrenex.Utility.PlayTapSe("Se/sysse0007");

                var c = UserData.UniverseMapData;
                // The check mark's visibility is toggled and the new value is saved as AllwaysShow
                // in one assignment, so the mark and the saved option always match.
                c.AllwaysShow = mAe[(int)(AE.LISTBASE)]["ListCheckMark"].Visible = !mAe[(int)(AE.LISTBASE)]["ListCheckMark"].Visible;
            }
            else if (mBytesID == 0)
            {
                // Area cells. Content index i is also the index into mActiveArea because
                // CreateCell_Area added the cells in that order.
                for (int i = 0; i < mField.mScrollView.m_ScrollContents.Count; ++i)
                {
                    ScrollContent sc = mField.mScrollView.m_ScrollContents[i];
                    AePlayer ae = mField.mScrollView.m_ScrollContents[i].m_Ae;
                    if (sc.IsDisp == false || ae == null)
                    {
                        continue;
                    }

                    // A cell tap counts only when the list base's ListAreaPos layer, which Init
                    // binds to the scroll view's display rect, reports a tap as well.
                    if (ae["TapArea"].Tap && mAe[(int)(AE.LISTBASE)]["ListAreaPos"].Tap)
                    {
                        // ハイアドレス
                        StarMapObj area = mActiveArea[i];

                        if (area.HaveCollider)
                        {
                            Dalrenex.Utility.PlayTapSe("Se/sysse0007");

                            // In the tutorial the list is hidden and the globe turns to face the
                            // star before the warp, with each step started from the previous
                            // step's callback.
                            if (UserData.Root.IsTutorial) //チュートリアル中は任務表示前にカメラの動きを止める
                            {
                                //IEnumeratorでかくとWarpStart()が入れ子で呼ばれる問題がでるので再帰では無く、Actionの連結でかく
                                SetVisivleScrollView(false, false, () => LookAtStar(area, false, () => WarpStart(area)));
                            }
                            else
                            {
                                WarpStart(area);
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < mField.mScrollView.m_ScrollContents.Count; ++i)
                {
                    ScrollContent sc = mField.mScrollView.m_ScrollContents[i];
                    AePlayer ae = mField.mScrollView.m_ScrollContents[i].m_Ae;
                    if (sc.IsDisp == false || ae == null)
                    {
                        continue;
                    }

                    // Mission cells. Index i maps to mMissionList[i], and a row with no area or no
                    // collider ignores the tap.
                    if ( ae[ "TapArea" ].Tap && mAe[ ( int )( AE.LISTBASE ) ][ "ListAreaPos" ].Tap )
                    {
                        // 個別星図ジャンプ前に
                        StarMapObj area = mMissionList[i].Area;

                        if (area != null && area.HaveCollider)
                        {
                            Dalrenex.Utility.PlayTapSe("Se/sysse0007");

                            // Stored so the next ListDisp after returning can find the tapped
                            // mission's area.
                            ChallengeMissionID = mMissionList[i].ID;
                            
                            WarpStart( area );
                        }
                    }
                    else if ( ae[ "FavoriteBtnArea" ].Tap )
                    {
                        // お気に入り登録
                        int favoriteIdx = UserData.UniverseMapData.IndexOfFavoriteMission(mMissionList[i].ID);
                        // A negative index means the mission is not yet a favorite.
                        if (favoriteIdx < 0)
                        {
                            // A negative value means every favorite slot is taken.
                            int favoriteFreeIdx = UserData.UniverseMapData.GetFreeFavoriteMissionSpace();

                            if (favoriteFreeIdx < 0)
                            {
                                // お気に入りが満杯の場合
                                SetGameFunc( null );

                                // With all slots taken, input and scrolling stop while the dialog
                                // is open. On OK, scrolling is turned back on and the installed
                                // delegate switches to Game_Top only on the following Game call.
                                mField.mScrollView.m_ScrollRect.enabled = false;
                                MessageBox.PlayDialogOK(OriginData.SysTexts["UNIVERSEMAP_WARNING_FAVORITE"], () =>
                                {
                                    mField.mScrollView.m_ScrollRect.enabled = true;
                                    SetGameFunc( () => SetGameFunc( Game_Top ) );
                                });
                            }
                            else
                            {
                                // お気に入りに登録
                                Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                                // The mission id is written into the free slot, and the cell's
                                // mark is swapped in place without rebuilding the list.
                                UserData.UniverseMapData.FavoriteMission[favoriteFreeIdx] = mMissionList[i].ID;
                                ae["ListFavoriteMark"] = mAtlas["UniversemapFavoriteMark2"];
                            }
                        }
                        else
                        {
                            // お気に入り解除
                            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                            // The slot is released, and only this cell's mark changes; a favorites
                            // list keeps showing the row until it is rebuilt.
                            UserData.UniverseMapData.DeleteFavoriteMission(favoriteIdx);
                            ae["ListFavoriteMark"] = mAtlas["UniversemapFavoriteMark1"];
                        }
                        // Stops after the first favorite tap so that only one cell is changed per
                        // call.
                        break;
                    }
                }
            }
        }
        else
        {
            // The bare globe view: the event banner is checked first, then star picking on touch
            // release, then rotation.
            if (mAe[(int)(AE.LISTBTN)]["EventBanner"].Tap)
            {
                Dalrenex.Utility.PlayTapSe("Se/sysse0002");
                LoaderStop(() => mSortie.GoToEventTop());
                return;
            }

            // 通常履歴
            if (Garrimex.Touch.End(0))
            {
                // The raycast runs on every touch release, and the first open star hit, in list
                // order, is kept.
                mStarMapCatch = null;

                Ray ray = mField.ViewCamera.ScreenPointToRay(Input.mousePosition);

                for (int i = 0; i < mStarMapList.Count; ++i)
                {
                    if (mStarMapList[i] == null)
                    {
                        continue;
                    }

                    if (mStarMapList[i].Raycast(ray) == false)
                    {
                        continue;
                    }

                    mStarMapCatch = mStarMapList[i];
                    break;
                }

                // A hit warps only if the release also counts as a tap, so a drag ending on a star
                // just rotates the globe.
                if (mStarMapCatch != null && Garrimex.Touch.CheckTap())
                {
                    // カメラワーク変更
                    Dalrenex.Utility.PlayTapSe("Se/sysse0007");

                    WarpStart(mStarMapCatch);

                    return;
                }
            }

            // MANUAL follows the finger; on release, a fast enough DeltaX becomes a fling and AUTO
            // decays it.
            switch (mRotateMode)
            {
                case ROTATE_MODE.NONE:
                    // A press starts a drag, except during the tutorial when the globe cannot be
                    // turned by hand.
                    if (Garrimex.Touch.Edge( 0 ) && !UserData.Root.IsTutorial) //チュートリアル中は入力を受け付けない
                    {
                        mRotateMode = ROTATE_MODE.MANUAL;
                    }

                    break;

                case ROTATE_MODE.MANUAL:
                    if (Garrimex.Touch.End(0))
                    {
                        // Only the DeltaX of the releasing step decides the fling. Example at
                        // defaults: dx = 35 passes START_SPEED 20 and clamps to 10; dx = 15 stops
                        // rotation.
                        float dx = Garrimex.Touch.DeltaX( 0 );
                        if (Mathf.Abs(dx) >= mField.START_SPEED)
                        {
                            mSpeed = dx;
                            mSpeed = Mathf.Max(mSpeed, -mField.MAX_SPEED);
                            mSpeed = Mathf.Min(mSpeed, mField.MAX_SPEED);
                            mRotateMode = ROTATE_MODE.AUTO;
                        }
                        else
                        {
                            mRotateMode = ROTATE_MODE.NONE;
                        }
                    }
                    else
                    {
                        // While dragging, the globe turns by DeltaX times TOUCH_ROTATE_RATE
                        // degrees around its local y axis.
                        Vector3 euler = mRotationObjectTransform.localEulerAngles;
                        euler.y += Garrimex.Touch.DeltaX( 0 ) * mField.TOUCH_ROTATE_RATE;
                        mRotationObjectTransform.localEulerAngles = euler;
                    }
                    break;

                case ROTATE_MODE.AUTO:
                    // A new press during coasting takes the globe back under the finger at once.
                    if (Garrimex.Touch.Edge( 0 ))
                    {
                        mRotateMode = ROTATE_MODE.MANUAL;
                    }
                    else
                    {
                        // The speed is checked before it decays, so the last step applied can be
                        // slightly below STOP_SPEED.
                        if ( Mathf.Abs( mSpeed ) >= mField.STOP_SPEED )
                        {
                            // The decay is applied once per elapsed frame, so a slow update loses
                            // as much speed as the same time at full rate.
                            for ( int i = 0; i < Sys.DeltaFrame; ++i )
                            {
                                mSpeed *= ( mField.DOWN_SPEED_RATE / 100.0f );
                            }

                            Vector3 euler = mRotationObjectTransform.localEulerAngles;
                            euler.y += mSpeed;
                            mRotationObjectTransform.localEulerAngles = euler;
                        }
                        else
                        {
                            mRotateMode = ROTATE_MODE.NONE;
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Orders missions by area type, then area MapID, then index within the area. The bit weights
    /// 4, 2 and 1 make a higher key always outweigh all lower ones. Example: a has the smaller type
    /// (c = 4) while b has the smaller MapID and index (d = 3), so the result is -1 and a comes
    /// first.
    /// </summary>
    int SortMission(MissionData a, MissionData b)
    {
        int c = 0;
        int d = 0;

        if (a.AreaType < b.AreaType) c |= 4;
        if (b.AreaType < a.AreaType) d |= 4;

        if (OriginData.Areas[a.AreaID].MapID < OriginData.Areas[b.AreaID].MapID) c |= 2;
        if (OriginData.Areas[b.AreaID].MapID < OriginData.Areas[a.AreaID].MapID) d |= 2;

        if (a.Index < b.Index) c |= 1;
        if (b.Index < a.Index) d |= 1;

        // Equal keys give 0.
        return d - c;
    }

    /// <summary>
    /// Disables further loading and installs a poller as the Game delegate. Once the loader reports
    /// idle, the poller clears the delegate, which also turns mDisp back on, and runs onStop;
    /// onStop may then install its own delegate.
    /// </summary>
    void LoaderStop( System.Action onStop )
    {
        // Turned off first so that no new load can begin while the poller waits for the busy state
        // to end.
        BaseLoader.Enable = false;
        SetGameFunc( () =>
        {
            if( BaseLoader.IsBusy == false )
            {
                SetGameFunc( null );
                if( onStop != null )
                {
                    onStop();
                    // Nulling the captured action ensures onStop runs once even if the poller runs
                    // again before a new delegate replaces it.
                    onStop = null;
                }
            }
        } );
    }

    /// <summary>
    /// The list button is shown only while a list is open; Game_Top checks it before reading the
    /// ListBtn tap.
    /// </summary>
    bool ListBtnVisible
    {
        get { return mAe[ (int)( AE.LISTBTN ) ][ "ListBtn" ].Visible; }
        set { mAe[ (int)( AE.LISTBTN ) ][ "ListBtn" ].Visible = mAe[ (int)( AE.LISTBTN ) ][ "ListBtnFont" ].Visible = mAe[ (int)( AE.LISTBTN ) ][ "ListBtnL" ].Visible = mAe[ (int)( AE.LISTBTN ) ][ "ListBtnC" ].Visible = value; }
    }

    /// <summary>
    /// Moves the highlight to the given three-part button. The old highlighted layers get their
    /// saved textures back, and the new ones are saved and switched to set 2 if they showed set 1,
    /// otherwise to set 1. onChange receives true when the new set is 2, meaning the button has
    /// just become highlighted.
    /// </summary>
    void ButtonChange( AeLayer layerL, AeLayer layerC, AeLayer layerR, Action<bool> onChange = null)
    {
        // The state is read before the old highlight is restored. Tapping the highlighted button
        // again therefore still sees set 2 and reports false.
        int c = ( layerL.Texture == mAtlas["UniversemapBtnL1"] ) ? 2 : 1;

        {
            // Restores the previous button before the arrays are overwritten with the new layers.
            if (mActiveBtn[0] != null) mActiveBtn[0].Tex = mBeforeTex[0];
            if (mActiveBtn[1] != null) mActiveBtn[1].Tex = mBeforeTex[1];
            if (mActiveBtn[2] != null) mActiveBtn[2].Tex = mBeforeTex[2];
        }

        mActiveBtn[0] = (AeLayerAtlas)layerL;
        mActiveBtn[1] = (AeLayerAtlas)layerC;
        mActiveBtn[2] = (AeLayerAtlas)layerR;
        // These saved textures are what the next ButtonChange, or the list button, writes back.
        mBeforeTex[0] = mActiveBtn[0].Tex;
        mBeforeTex[1] = mActiveBtn[1].Tex;
        mBeforeTex[2] = mActiveBtn[2].Tex;
        mActiveBtn[0].Tex = mAtlas["UniversemapBtnL" + c.ToString()];
        mActiveBtn[1].Tex = mAtlas["UniversemapBtnC" + c.ToString()];
        mActiveBtn[2].Tex = mAtlas["UniversemapBtnL" + c.ToString()];

        if (onChange != null)
        {
            onChange(c == 2);
        }
    }

    // おすすめミッションを表示
    void ShowRecommendedMission()
    {
        // Opens the recommended list built in Init, in mission mode, showing only the stars that
        // hold one of its missions. Rows without an area leave no star shown.
        ButtonChange(mAe[ ( int )( AE.LISTBTN ) ][ "RecommendedBtnL" ], mAe[ ( int )( AE.LISTBTN ) ][ "RecommendedBtnC" ], mAe[ ( int )( AE.LISTBTN ) ][ "RecommendedBtnR" ], (active) =>
        {
            if (active)
            {
                mBytesID = 1;
                mFilter = FILTER.RECOMMENDED;
                mMissionList.Clear();

                // A copy is made so that later changes to mMissionList by other filters do not
                // alter mRecMission.
                mMissionList = new System.Collections.Generic.List<MissionData>(mRecMission);
                foreach (var star in mStarMapList)
                {
                    star.gameObject.SetActive(false);
                }
                foreach (var mission in mMissionList)
                {
                    if (mission.Area != null)
                    {
                        mission.Area.gameObject.SetActive(true);
                    }
                }

                mAe[0].Play();

                SetVisivleScrollView(true, true, () => SetGameFunc(Game_Top));
            }
        } );
    }

    // 惑星にワープする
    void WarpStart( StarMapObj targetArea )
    {
        // Turns off the loader gauge before the scene change starts.
        BaseLoader.EnableGauge = false;

        // Saves the star's signed bearing around the globe's y axis in user data.
        UserData.UniverseMapData.AngleY = GetStarRotY(targetArea);

        mStarMapCatch = targetArea;
        // The camera flies to the star's position along the star's backward direction.
        mSortie.mUniverseMapCamera.WarpIn(mStarMapCatch.mTransform.position, -mStarMapCatch.mTransform.forward);

        // The star's object name is its area id, and it is passed on to the sortie.
        mSortie.mAreaID = mStarMapCatch.name;

        if (UserData.Root.IsTutorial)
        {
            mSortie.mUIWarpIn.Play();
        }

        // Keeps the globe's current angles in the inspector settings before control passes to the
        // camera.
        mField.Rotation = mRotationObjectTransform.localEulerAngles;
        // From here the camera's Run is the Game delegate and Disp stops drawing labels and the
        // list.
        SetGameFunc( mSortie.mUniverseMapCamera.Run, false );

        // Outside the tutorial the star map sub-scene change is requested at once. In the tutorial
        // it waits for the warp to end.
        if (UserData.Root.IsTutorial)
        {
            mSortie.mUniverseMapCamera.OnWarpEnd = () =>
            {
                // IsTutorial is read again when the warp ends, so the target scene depends on the
                // state at that moment.
                if (UserData.Root.IsTutorial)
                {
                    mSortie.SubSceneChange<StarMap>(Sortie.LOADER_MODE.MINI);
                }
                else
                {
                    mSortie.SubSceneChange<StarMapScriptEvent>(Sortie.LOADER_MODE.MINI);
                }
            };
        }
        else
        {
            mSortie.SubSceneChange<StarMapScriptEvent>(Sortie.LOADER_MODE.MINI);
        }
    }

    // 表示経路を切り替える
    void SetGameFunc( System.Action action, bool disp = true )
    {
        // Game and Disp read these two fields, so any flow change goes through this method.
        GameFunc = action;
        mDisp = disp;
    }

    // ミッションを指すように見る
    public void LookAtMission( string missionId )
    {
        // Turns the globe to the first open star whose mission list contains the id, then returns
        // to Game_Top. Nothing happens if no star holds it.
        foreach( var star in mStarMapList )
        {
            if( star.mMission.Contains( missionId ) )
            {
                LookAtStar( star, true, () => SetGameFunc( Game_Top ) );
                break;
            }
        }
    }

    // エリアを指すように見る
    public void LookAtArea( string areaId )
    {
        // Same as LookAtMission but matches on the area id, which is the star's object name.
        foreach (var star in mStarMapList)
        {
            if (star.name == areaId)
            {
                LookAtStar(star, true, () => SetGameFunc(Game_Top));
                break;
            }
        }
    }

    /// <summary>
    /// Attaches the notice cursor to the star and installs a delegate that turns the globe over
    /// time. The globe's forward is rotated from its start toward the angle between the camera's
    /// forward and the star's horizontal position, and onEnd runs once at the end.
    /// </summary>
    void LookAtStar( StarMapObj star, bool disp, System.Action onEnd )
    {
        // The cursor is reparented with zeroed local position and rotation, so it sits exactly on
        // the star and follows it as the globe turns.
        mNoticeEffect.transform.SetParent( star.mTransform );
        mNoticeEffect.transform.localPosition = UnityEngine.Vector3.zero;
        mNoticeEffect.transform.localEulerAngles = UnityEngine.Vector3.zero;

        Vector3 startForward = mRotationObjectTransform.forward;
        Vector3 mainCamForward = mSortie.mUniverseMapCamera.transform.forward;

        // Only the star's x and z are used, so the turn is worked out in the horizontal plane from
        // its starting world position.
        Vector3 to = new Vector3( star.mTransform.position.x, 0.0f, star.mTransform.position.z );
        Vector3 axis = Vector3.Cross( to, mainCamForward );
        float maxAngle = Vector3.Angle( mainCamForward, to );

        float time = 0.0f;
        // The turn takes 0.5 seconds per 180 degrees, so 90 degrees takes 0.25 seconds. An angle
        // of 0 gives a duration of 0, and the first call finishes at once.
        float maxTime = 0.5f * maxAngle / 180.0f;

        System.Action a = () =>
        {
            if (time < maxTime)
            {
                // The angle grows linearly with elapsed time, and each step rotates from the saved
                // start forward rather than from the last step.
                float angle = maxAngle * (time / maxTime);
                mRotationObjectTransform.forward = Quaternion.AngleAxis(angle, axis) * startForward;
                time += UnityEngine.Time.deltaTime;
            }
            else
            {
                // Snaps to the full angle so the final pose does not depend on frame timing.
                mRotationObjectTransform.forward = Quaternion.AngleAxis(maxAngle, axis) * startForward;
                if (onEnd != null)
                {
                    onEnd();
                    onEnd = null;
                }
            }
        };

        SetGameFunc( a, disp );
    }

    /// <summary>
    /// Signed angle in degrees between the world forward axis and the star's local x/z position. A
    /// star at local (1, 0, 0) gives 90 with cross y = -1, so -90; a star straight ahead gives 0.
    /// </summary>
    float GetStarRotY( StarMapObj star )
    {
        UnityEngine.Vector3 forward = UnityEngine.Vector3.forward;
        UnityEngine.Vector3 to = new UnityEngine.Vector3( star.mTransform.localPosition.x, 0.0f, star.mTransform.localPosition.z );
        UnityEngine.Vector3 axis = UnityEngine.Vector3.Cross( to, forward );
        // Mathf.Sign returns 1 for 0, so a star straight behind gives +180.
        return UnityEngine.Vector3.Angle( forward, to ) * UnityEngine.Mathf.Sign( axis.y );
    }

    // 惑星カーソルの表示状態
    public void SetNoticeActive( bool bActive )
    {
        // Has no effect before Init has created the cursor.
        if( mNoticeEffect != null )
        {
            mNoticeEffect.SetActive( bActive );
        }
    }

    /// <summary>
    /// おすすめのミッションを取得する
    /// </summary>
    void GetRecommendedMission()
    {
        // Builds the recommended list in a fixed order. First come one shown event mission, one
        // shown main mission, two distinct free missions, the lowest pending girl event map, all
        // shown weekly missions, finished event missions, the hardest finished weekly mission and
        // the main history, capped at 7. Then come one probe mission and the probe history, capped
        // at 10.
        mRecMission.Clear();

        // Areas are searched in mStarMapList order, and the loop stops at the first displayable
        // mission of the first event area that has one.
        var eventAreas = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.EVENT_AREA));
        string eventMission = null;

        for (int i = 0; i < eventAreas.Count && eventMission == null; i++)
        {
            foreach (var mission in eventAreas[i].mMission)
            {
                if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].Disp)
                {
                    eventMission = mission;
                    mRecMission.Add(new MissionData(eventMission, eventAreas[i]));
                    break;
                }
            }
        }
        eventAreas.Clear();
        eventAreas = null;

        // Main areas contribute at most one mission, chosen the same way.
        var mainAreas = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.MAIN_AREA));
        string mainMission = null;
        for (int i = 0; i < mainAreas.Count && mainMission == null; i++)
        {
            foreach (var mission in mainAreas[i].mMission)
            {
                if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].Disp)
                {
                    mainMission = mission;
                    mRecMission.Add(new MissionData(mainMission, mainAreas[i]));
                    break;
                }
            }
        }
        mainAreas.Clear();
        mainAreas = null;

        var freeAreas = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.FREE_AREA));
        // Two slots, filled in turn. Each pass takes the first displayable free mission not
        // already chosen, so the two slots never hold the same mission.
        var freeMissions = new System.Collections.Generic.List<string>() { null, null };
        for (int n = 0; n < freeMissions.Count; n++)
        {
            for (int i = 0; i < freeAreas.Count && freeMissions[n] == null; i++)
            {
                foreach (var mission in freeAreas[i].mMission)
                {
                    if (freeMissions.Contains(mission) == false)
                    {
                        if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].Disp)
                        {
                            freeMissions[n] = mission;
                            mRecMission.Add(new MissionData(freeMissions[n], freeAreas[i]));
                            break;
                        }
                    }
                }
            }
        }
        freeAreas.Clear();
        freeAreas = null;
        freeMissions.Clear();
        freeMissions = null;

        //ユイルカ記憶場処理
        int girlEventMission = -1;
        // A girl event qualifies when it has a map, its map mission is finished, its own flag is
        // not yet finished, and the player holds that girl. Among qualifying events, the smallest
        // MapNo wins.
        foreach (var girlEvt in OriginData.GirlsEvents.List.Values)
        {
            if (girlEvt.MapNo >= 0
                && UserData.UFlag[OriginData.Missions[girlEvt.MapNo.ToString()].ControlFlag].State >= FlagState.END
                && UserData.UFlag[girlEvt.FlagId].State < FlagState.END
                && UserData.Girls.GetHoldGirl(a => a.GID == girlEvt.GirlID).Count > 0 )
            {
                //クリアしたら後のマップは表示されない為、マップIDの一番小さいものを表示
                if (girlEventMission < 0 || girlEvt.MapNo < girlEventMission)
                {
                    girlEventMission = girlEvt.MapNo;
                }
            }
        }
        if (girlEventMission >= 0)
        {
            // The map is added only if its star system is among the open stars.
            var star = mStarMapList.Find( a => a.name == OriginData.Missions[girlEventMission.ToString()].StarSystemID );

            if (star != null)
            {
                mRecMission.Add(new MissionData(girlEventMission.ToString(), star));
            }
        }

        // Every displayable weekly mission is added, with no limit.
        var weeklyAreas = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.WEEKLY_AREA));
        for (int i = 0; i < weeklyAreas.Count; i++)
        {
            foreach (var mission in weeklyAreas[i].mMission)
            {
                if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].Disp)
                {
                    mRecMission.Add(new MissionData(mission, weeklyAreas[i]));
                }
            }
        }
        weeklyAreas.Clear();
        weeklyAreas = null;

        // Event area missions whose flag has reached the finished state are added, even if one was
        // already added by the first event pass.
        var runningAreas = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.EVENT_AREA));
        for (int i = 0; i < runningAreas.Count; i++)
        {
            foreach (var mission in runningAreas[i].mMission)
            {
                if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].State >= FlagState.END)
                {
                    mRecMission.Add(new MissionData(mission, runningAreas[i]));
                }
            }
        }
        runningAreas.Clear();
        runningAreas = null;

        //アクシディア戦場
        var weeklyAreas2 = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.WEEKLY_AREA));
        // Among finished weekly missions, the one with the highest Difficulty is kept. A later
        // mission of equal difficulty does not replace an earlier one.
        MissionData open = null;

        for (int i = 0; i < weeklyAreas2.Count; i++)
        {
            foreach (var mission in weeklyAreas2[i].mMission)
            {
                if (UserData.UFlag[OriginData.Missions[mission].ControlFlag].State >= FlagState.END)
                {
                    if (open != null && OriginData.Missions[mission].Difficulty <= OriginData.Missions[open.ID].Difficulty)
                    {
                        // 難易度が次のミッションより難易度が高いもののみ
                        continue;
                    }
                    open = new MissionData(mission, weeklyAreas2[i]);
                }
            }
        }
        if (open != null)
        {
            mRecMission.Add(open);
        }
        weeklyAreas2.Clear();
        weeklyAreas2 = null;
        open = null;

        // History missions already in the list, or in no open star, are skipped.
        foreach (var mission in UserData.UniverseMapData.MainMissionHistory)
        {
            if (string.IsNullOrEmpty(mission) == false && !mRecMission.Exists(a => a.ID == mission))
            {
                StarMapObj star = mStarMapList.Find(a => a.mMission.Contains(mission));
                if (star != null)
                {
                    mRecMission.Add(new MissionData(mission, star));
                }
            }
        }

        // Trims the battle part to 7 entries before the probe part is added.
        if( mRecMission.Count > 7 )
        {
            mRecMission.RemoveRange( 7, mRecMission.Count - 7 );
        }

        // ---------------------------------------------------------------
        // 捜索ミッションの部分
        var proveAreasTemp = mStarMapList.FindAll(a => (a.mAreaType == AREA_TYPE.PROVE_AREA));
        // The first probe mission, in area order, that is displayable and not excluded by
        // CheckProbeTeam.
        string proveMission = null;

        //一度受けた捜索部隊のミッションの場合は、リストを更新するまでは飛ばない様にする
        for (int i = 0; i < proveAreasTemp.Count && proveMission == null; i++)
        {
            for (int j = 0; j < proveAreasTemp[i].mMission.Count; ++j)
            {
                var each = proveAreasTemp[i].mMission[j];
                if (!Dalrenex.Utility.CheckProbeTeam(each))
                {
                    //捜索ミッションだった場合解放済みのディスプレイフラグを見る
                    if (UserData.UFlag[OriginData.Proves[each].ControlFlag].Disp)
                    {
                        proveMission = each;
                        mRecMission.Add(new MissionData(proveMission, proveAreasTemp[i]));
                        break;
                    }
                }
            }
        }
        proveAreasTemp.Clear();
        proveAreasTemp = null;
        // Probe history is added even when its mission is in no open star. The row then has a null
        // area and is shown grayed.
        foreach (var mission in UserData.UniverseMapData.ProveMissionHistory)
        {
            if (string.IsNullOrEmpty(mission) == false && !mRecMission.Exists(a => a.ID == mission) && !Dalrenex.Utility.CheckProbeTeam(mission))
            {
                mRecMission.Add(new MissionData(mission, mStarMapList.Find(a => a.mMission.Contains(mission))));
            }
        }
        // The final list holds at most 10 entries; probe entries fill what the battle part left.
        if (mRecMission.Count > 10)
        {
            mRecMission.RemoveRange(10, mRecMission.Count - 10);
        }
    }

    // ミッション欄を表示
    void SetVisivleScrollView( bool visible, bool make, System.Action onStop )
    {
        // Runs after LoaderStop finds the loader idle. It frees cached list loads, shows or hides
        // the list, optionally rebuilds its cells, and then calls onStop, which is usually a
        // SetGameFunc.
        LoaderStop( () =>
        {
            // メモリ開放処置
            {
                // Icon atlases still loading for the previous lists are dropped. This runs before
                // mActiveArea or mMissionList is replaced, so it targets the cells being
                // discarded.
                Loader.AePlayer.Clear();

                for (int i = 0; i < mActiveArea.Count; ++i)
                {
                    var key = "Atlas/UniverseListIcon/" + OriginData.Areas[mActiveArea[i].name].Icon;
                    var loader = Loader.Atlas.FindData(key);
                    if (loader != null && loader.IsLoaded == false)
                    {
                        Loader.Atlas.Clear(key);
                    }
                }

                for (int i = 0; i < mMissionList.Count; ++i)
                {
                    var key = "Atlas/UniverseListIcon/" + mMissionList[i].Icon;
                    var loader = Loader.Atlas.FindData(key);
                    if (loader != null && loader.IsLoaded == false)
                    {
                        Loader.Atlas.Clear(key);
                    }
                }
            }


            // The list button is visible only while a list is shown.
            ListBtnVisible = visible;

            if (visible)
            {
                mField.mScrollView.gameObject.SetActive(true);

                if (make)
                {
                    // Area mode keeps the stars the filter left active and sorts them by area type
                    // and then MapID. With weights 2 and 1, the type always decides before the
                    // MapID.
                    if (mBytesID == 0)
                    {
                        // ハイアドレスリスト
                        mActiveArea = mStarMapList.FindAll(a => a.gameObject.activeSelf);
                        mContentMax = mActiveArea.Count;
                        mActiveArea.Sort( ( a, b ) =>
                        {
                            int x = 0;
                            int y = 0;

                            if( a.mAreaType < b.mAreaType ) x |= 2;
                            if( b.mAreaType < a.mAreaType ) y |= 2;

                            if( OriginData.Areas[a.name].MapID < OriginData.Areas[b.name].MapID ) x |= 1;
                            if( OriginData.Areas[b.name].MapID < OriginData.Areas[a.name].MapID ) y |= 1;

                            return y - x;
                        } );
                    }
                    else
                    {
                        // ミッション一覧
                        mContentMax = mMissionList.Count;
                    }

                    // Clears the old cells and sets the scrollbar value to 1 before adding new
                    // ones.
                    mField.mScrollView.Stop();
                    mField.mScrollView.DeleteAllContent();
                    mField.mScrollView.m_Scrollbar.value = 1f;

                    // Cells are added in list order, which is what lets Game_Top map a content
                    // index back to mActiveArea or mMissionList.
                    for( int i = 0; i < mContentMax; ++i )
                    {
                        if( mBytesID == 0 )
                        {
                            CreateCell_Area( mActiveArea[ i ], i );
                        }
                        else if( mBytesID == 1 )
                        {
                            CreateCell_Mission(mMissionList[i], i);
                        }
                    }

                    // The tab title follows the list mode, and the favorite hint is shown only for
                    // mission lists.
                    mAe[(int)(AE.LISTBASE)]["ListName"].Texture = mAtlas[mUnivesrmapTabFont[mBytesID]];
                    mAe[(int)(AE.LISTBASE)]["FavoriteText"].Visible = mBytesID == 1;
                }
                else
                {
                    // Without a rebuild, the existing cells are simply resumed.
                    mField.mScrollView.Play();
                }
            }
            else
            {
                mField.mScrollView.Stop();
                mField.mScrollView.gameObject.SetActive(false);

                // Hiding the list also stops any drag or coast, so the globe is at rest when the
                // bare view returns.
                mRotateMode = ROTATE_MODE.NONE;
            }

            if (onStop != null)
            {
                onStop();
            }
        } );
    }

    /// <summary>
    /// Adds a cell of height 124 at once and fills it when both its animation player and its icon
    /// atlas have loaded. The two callbacks share the captured locals, so whichever arrives second
    /// sees both values and completes the cell, in either order.
    /// </summary>
    void CreateCell_Area(StarMapObj area, int idx)
    {
        var sc = mField.mScrollView.AddContent(124);
        AePlayer _ae = null;
        Atlas _atlas = null;

        Loader.AePlayer.CreateAsync("Ae/UniverseMapListCell_Area", "Atlas/UniverseMap", (AePlayer ae) => SetUpCell_Area(sc, area, idx, _ae = ae, _atlas));
        Loader.Atlas.CreateAsync("Atlas/UniverseListIcon/" + OriginData.Areas[area.name].Icon, (Atlas atlas) => SetUpCell_Area(sc, area, idx, _ae, _atlas = atlas));
    }

    /// <summary>
    /// Returns until both the player and the atlas are present, so only the second callback does
    /// the work.
    /// </summary>
    void SetUpCell_Area(ScrollContent sc, StarMapObj area, int idx, AePlayer ae, Atlas atlas)
    {
        if (ae == null)
        {
            return;
        }

        if (atlas == null)
        {
            return;
        }

        // The cell receives its player here, and until then Game_Top skips it because m_Ae is
        // null.
        ae.Play();

        sc.m_Ae = ae;
        // The index is appended to the content's name with three digits, e.g. 7 becomes 007.
        sc.name += idx.ToString("000");

        // アイコン以外の更新分
        var mission = OriginData.Areas[area.name];
        // Finished areas get the second mark, the area in mNextArea gets the first, and all others
        // hide the mark.
        if (area.mFlag.Clear || area.mFlag.End)
        {
            ae["ListMark"].Texture = mAtlas["UniversemapListMark2"];
        }
        else
        {
            if (area.name == mNextArea)
            {
                ae["ListMark"].Texture = mAtlas["UniversemapListMark1"];
            }
            else
            {
                ae["ListMark"].Visible = false;
            }
        }
        // Frame art comes from the area type table, so the table needs an entry for every area
        // type shown.
        ae["ListFrameFont1"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameFont];
        ae["ListFrame1"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameTex];
        ae["ListFrame2"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameTex];
        ae["AreaName"].String = mission.Name;
        // Weekly areas show their system text with key id plus _INFO, and event areas show their
        // end time when the sortie has one. Other types leave the text unchanged.
        switch (mission.AreaType)
        {
            case AREA_TYPE.WEEKLY_AREA:
                ae["ExplanationText"].String = OriginData.SysTexts[mission.ID + "_INFO"];
                break;
            case AREA_TYPE.EVENT_AREA:
                if (mSortie.mEventTime.ContainsKey(mission.ID))
                {
                    ae["ExplanationText"].String = mSortie.mEventTime[mission.ID].mEndTimeText;
                }
                break;
        }

        //アイコンのパス
        ae["ListIconBg"].Texture = atlas[0];
    }

    /// <summary>
    /// Like CreateCell_Area, but event missions also load an event icon background. That adds a
    /// third callback, and the cell is completed by the last of the three.
    /// </summary>
    void CreateCell_Mission(MissionData missionData, int idx)
    {
        var sc = mField.mScrollView.AddContent(124);
        AePlayer _ae = null;
        Atlas _atlas = null;
        AePlayer _eventAe = null;
        // Decided once here, so every callback for the cell agrees on whether to wait for the
        // event player.
        var bEvent = missionData.AreaType == AREA_TYPE.EVENT_AREA;

        Loader.AePlayer.CreateAsync("Ae/UniverseMapListCell_Mission", "Atlas/UniverseMap", (AePlayer ae) => SetUpCell_Mission(sc, missionData, idx, _ae = ae, _atlas, _eventAe, bEvent));
        Loader.Atlas.CreateAsync("Atlas/UniverseListIcon/" + missionData.Icon, (Atlas atlas) => SetUpCell_Mission(sc, missionData, idx, _ae, _atlas = atlas, _eventAe, bEvent));

        if (bEvent)
        {
            Loader.AePlayer.CreateAsync("Ae/UniversemapListEventIconBG", "Atlas/UniverseMap", (AePlayer eventAe) => SetUpCell_Mission(sc, missionData, idx, _ae, _atlas, _eventAe = eventAe, bEvent));
        }
    }

    /// <summary>
    /// Returns until the cell player, the icon atlas and, for event missions, the event player are
    /// all loaded.
    /// </summary>
    void SetUpCell_Mission( ScrollContent sc, MissionData missionData, int idx, AePlayer ae, Atlas atlas, AePlayer eventAe, bool bEvent )
    {
        if( ae == null )
        {
            return;
        }

        if (atlas == null)
        {
            return;
        }

        //◇イベントタグ対応◇
        if (bEvent)
        {
            if (eventAe == null)
            {
                return;
            }
        }

        ae.Play();

        sc.m_Ae = ae;
        sc.name += idx.ToString( "000" );

        // アイコン以外の更新分
        var mission = OriginData.Areas[missionData.AreaID];

        // Finished missions get the second mark. An unfinished mission in mNextArea gets the first
        // mark only if its flag is displayable; otherwise the mark is hidden.
        if (missionData.Flag.Clear || missionData.Flag.End)
        {
            ae["ListMark"].Texture = mAtlas["UniversemapListMark2"];
        }
        else
        {
            if (mission.ID == mNextArea)
            {
                if (missionData.Flag.Disp)
                {
                    ae["ListMark"].Texture = mAtlas["UniversemapListMark1"];
                }
                else
                {
                    ae["ListMark"].Visible = false;
                }
            }
            else
            {
                ae["ListMark"].Visible = false;
            }
        }

        ae["ListFrameFont1"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameFont];
        ae["ListFrame1"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameTex];
        ae["ListFrame2"].Texture = mAtlas[mAreaTypeData[mission.AreaType].mListFrameTex];

        // Event frame layers are always hidden here; event missions instead get the separate
        // background player.
        ae["EventFrameL"].Visible = ae["EventFrameC"].Visible = ae["EventFrameR"].Visible = ae["EventFont"].Visible = false;
        // Rows with no open star are grayed; Game_Top also ignores warp taps on them.
        ae["Gray1"].Visible = ae["Gray2"].Visible = (missionData.Area == null);

        if (bEvent)
        {
            eventAe.Play();
            ae["ListEventIconBG"] = new AeLayerAe(eventAe);
        }

        // The base level comes from the area type's lookup, which reads Proves or Missions.
        int lvDisp = mAreaTypeData[mission.AreaType].GetMissionDifficulty(missionData.ID);
        int girlLv = mission.AreaType == AREA_TYPE.PROVE_AREA ? 0 : mSortie.mGirlLevel[missionData.ID];
        // The level shown is the mission's base level plus an offset stored in mGirlLevel for that
        // mission (battle missions only; a probe mission has none).
        lvDisp += girlLv;

        ae["AreaLv"].String = string.Format( OriginData.SysTexts["UNIVERSEMAP_MISSION_LEVEL"], lvDisp );

        // お気に入り設定
        bool bFavorite = !(UserData.UniverseMapData.IndexOfFavoriteMission(missionData.ID) < 0);
        // Shows the filled mark when the mission is in a favorite slot.
        ae["ListFavoriteMark"].Texture = bFavorite ? mAtlas["UniversemapFavoriteMark2"] : mAtlas["UniversemapFavoriteMark1"];

        // ▼マップ名の表記
        if (mission.AreaType == AREA_TYPE.WEEKLY_AREA)
        {
            ae["ExplanationText"].String = OriginData.SysTexts[mission.ID + "_INFO"];
        }
        else if (mission.AreaType == AREA_TYPE.EVENT_AREA && mSortie.mEventTime.ContainsKey(mission.ID))
        {
            ae["ExplanationText"].String = mSortie.mEventTime[mission.ID].mEndTimeText;
        }
        else
        {
            ae["ExplanationText"].String = string.Empty;
        }

        // The name line uses the type table's GetMissionName, which returns the mission's Area
        // field from its origin table.
        ae["AreaName"].String = mAreaTypeData[mission.AreaType].GetMissionName(missionData.ID);

        //アイコンのパス
        ae["ListIconBG"].Texture = atlas[0];
    }

    /// <summary>
    /// Shows the event banner once the banner manager has a texture. GetAsync returns null until
    /// then, and the method changes nothing.
    /// </summary>
    void SetBanner()
    {
        Atlas.Texture tex = mBannerManager.GetAsync();
        if (tex != null)
        {
            mAe[(int)(AE.LISTBTN)]["EventBanner"].Texture = tex;
            Task.ClearSelf();
        }
    }

    public override void Init()
    {
        // The universe the loads above hold: the sphere that turns, the area set on it (an object per area, named by
        // its id, holding its StarMapObj) and the notice cursor; the areas battle_all opened are the stars. The list
        // buttons show, and the list base draws the scroll view.
        mRotationObject = Loader.Model.CreateInstance( "Model/UniverseMap/universe" );
        // The area set is parented under the globe so that rotating the globe moves every star
        // with it.
        mRotationObjectTransform = mRotationObject.transform;
        Loader.Model.CreateInstance( "Model/UniverseMap/UniversMapAreaSet" ).transform.SetParent( mRotationObjectTransform, false );
        // Stars not in the sortie's open list are hidden and left out of mStarMapList, so every
        // list, label and filter here works only on opened areas.
        foreach( var star in mRotationObject.GetComponentsInChildren<StarMapObj>( true ) )
        {
            star.gameObject.SetActive( mSortie.mOpenArea.Contains( star.name ) );
            if( star.gameObject.activeSelf ) mStarMapList.Add( star );
        }
        // Built right after the list so the label indices match the star indices.
        mStarMapDispName = mStarMapList.ConvertAll( a => a.mAreaName ).ToArray();
        mNoticeEffect = Loader.Model.CreateInstance( "Model/Effect/NoticeCursor" );
        // Needs mStarMapList and is computed only here, so the recommended list reflects progress
        // as of Init.
        GetRecommendedMission();
        mAe[(int)( AE.LISTBTN )].Play();
        // Binds the list base layers to the scroll view's rect and scrollbar; Game_Top's cell tap
        // checks read ListAreaPos.
        mAe[(int)( AE.LISTBASE )]["ListAreaPos"] = new ScrollView.AeLayer( mField.mScrollView.DispScrollRect );
        mAe[(int)( AE.LISTBASE )]["ScrollBar"] = new ScrollView.AeLayer( mField.mScrollView.DispScrollbar );
        mSortie.mUniverseMapCamera.Init();
        // Runs last, because a challenge warp or the first list needs the stars, the players and
        // the camera to be ready.
        ListDisp();
    }

    /// <summary>
    /// Releases the globe, the list cells, the players, the lists and the banner objects, and
    /// clears Instance.
    /// </summary>
    protected override void OnDestroy()
    {
        if( mRotationObject != null )
        {
            UnityEngine.Object.Destroy( mRotationObject );
            mRotationObject = null;
        }

        mEnv = null;

        // The scroll view is switched on for Stop and DeleteAllContent and switched off
        // afterwards, leaving it inactive whatever its earlier state.
        if( mField.mScrollView != null )
        {
            mField.mScrollView.gameObject.SetActive( true );
            mField.mScrollView.Stop();
            mField.mScrollView.DeleteAllContent();
            mField.mScrollView.gameObject.SetActive( false );
        }

        if( mStarMapDispName != null )
        {
            for( int i = 0; i < mStarMapDispName.Length; ++i )
            {
                mStarMapDispName[i] = null;
            }
            mStarMapDispName = null;
        }

        // Each loaded player is deleted, and null entries from loads that never finished are
        // skipped.
        if( mAe != null )
        {
            for( int i = 0; i < mAe.Length; ++i )
            {
                if( mAe[i] != null )
                {
                    mAe[i].Delete();
                    mAe[i]= null;
                }
            }
            mAe = null;
        }

        mActiveBtn = null;
        mBeforeTex = null;

        if( mStarMapList != null )
        {
            mStarMapList.Clear();
            mStarMapList = null;
        }
        if( mActiveArea != null )
        {
            mActiveArea.Clear();
            mActiveArea = null;
        }
        if( mMissionList != null )
        {
            mMissionList.Clear();
            mMissionList = null;
        }
        if (mRecMission != null)
        {
            mRecMission.Clear();
            mRecMission = null;
        }

        if (mAreaTypeData != null)
        {
            mAreaTypeData.Clear();
            mAreaTypeData = null;
        }

        if (mAtlasBanner != null)
        {
            mAtlasBanner.Delete();
            mAtlasBanner = null;
        }

        if (mBannerManager != null)
        {
            mBannerManager.Delete();
            mBannerManager = null;
        }

        // Cleared without checking whether this object is the stored instance.
        Instance = null;
    }
}
