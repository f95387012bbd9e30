/*
 * Runs the sortie scene, which swaps between sub-screens that each implement ISortie, using a step
 * machine driven from UpdateMain. Start loads the menus, background and warp animations, then
 * picks the first sub-screen from static data that survives scene loads. It then queues
 * GetBattleAll, which fills the open-area, event-time, S-rank and girl-level tables from the
 * server. A queued setter moves the step from NONE to START. SubSceneChange destroys the current
 * sub-screen, and SCENECHANGE adds the new type once Unity reports the old one gone. Leaving goes
 * through END, an optional fade, and SceneEnd, and OnDestroy releases the tables, animations and
 * atlases.
 */
using Dalrenex;
using Garrimex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Sortie : BaseScene
{
    /// <summary>
    /// Set only by the first Awake that finds it null, and cleared in OnDestroy so the next scene
    /// instance can claim it.
    /// </summary>
    public static Sortie sSortie { get; private set; }
    /// <summary>
    /// Full type name of the most recent SubSceneChange target; being static, it outlives this
    /// scene.
    /// </summary>
    public static string sSubSceneName { get; private set; }
    /// <summary>
    /// Assigned by an async load callback, so UpdateMain draws it only once it is non-null.
    /// </summary>
    public static AePlayer Bg { get; private set; }

    /// <summary>
    /// Static so it survives a scene reload; Start opens a fleet-select sub-screen from it, and it
    /// is nulled when a challenge ID or sJumpNewMission is set.
    /// </summary>
    public static TmpData sTmpData;
    /// <summary>
    /// Acted on only while Enable is true; Start sets Enable back to false, so one setting triggers
    /// one re-sortie.
    /// </summary>
    public static ReSortieData sReSortieData;

    // Inspector
    [SerializeField] public UniverseMapCamera mUniverseMapCamera;
    [SerializeField] public UniverseMap.Field mUniverseMapField;

    /// <summary>
    /// Filled with area IDs from the server's release-area list in GetBattleAll.
    /// </summary>
    [System.NonSerialized] public List<string> mOpenArea = new List<string>();
    /// <summary>
    /// Keyed by area ID and holds only areas whose end time came back non-empty.
    /// </summary>
    [System.NonSerialized] public Dictionary<string, EventTimeData> mEventTime = new Dictionary<string, EventTimeData>();
    /// <summary>
    /// Holds one entry per mission in OriginData.Missions, false by default and true where the
    /// server reports rank 1.
    /// </summary>
    [System.NonSerialized] public Dictionary<string, bool> mSRankCheck = new Dictionary<string, bool>();
    /// <summary>
    /// Holds one entry per mission in OriginData.Missions, 0 unless the server sends a level for
    /// it.
    /// </summary>
    [System.NonSerialized] public Dictionary<string, int> mGirlLevel = new Dictionary<string, int>();

    /// <summary>
    /// AreaData indexes OriginData.Areas with this, so it must be set before AreaData is read.
    /// </summary>
    [System.NonSerialized] public string mAreaID;
    [System.NonSerialized] public string mMissionID;
    [System.NonSerialized] public int mProbeTeamNo;

    /// <summary>
    /// Only FULL makes SCENECHANGE show tips on the loading screen.
    /// </summary>
    private LOADER_MODE mLoaderMode;
    /// <summary>
    /// Always a component added to this GameObject; it is cast to Object for null checks because
    /// Unity reports destroyed components as null.
    /// </summary>
    private ISortie mSubScene;
    private System.Type mSubSceneType;

    /// <summary>
    /// Stays NONE until the queued setter in Start runs; in NONE, UpdateMain only draws the
    /// background.
    /// </summary>
    public STEP mStep = STEP.NONE;
    /// <summary>
    /// When true, END skips the fade and calls SceneEnd directly after showing tips on the loading
    /// screen.
    /// </summary>
    private bool mUseLoader;
    private bool mGotoBattle;
    private string mNextScene;
    /// <summary>
    /// OnFadeWait runs every FADE frame until Fade.Check turns false, then is dropped; OnFadeEnd
    /// runs once at that point.
    /// </summary>
    private System.Action OnFadeWait;
    private System.Action OnFadeEnd;

    public UIWarp mUIWarpIn;
    public UIWarp mUIWarpOut;

    /// <summary>
    /// The numeric values matter because sTouchEv stores them as ints and MenuTap casts them back.
    /// </summary>
    public enum STEP
    {
        START,
        INIT,
        GAME,
        SCENECHANGE,
        END,
        FADE,

        NONE,
    }

    public enum LOADER_MODE
    {
        NONE,
        FULL,
        MINI,
    }

    /// <summary>
    /// Drives an AePlayer through an in, loop, out sequence by swapping EndFrameCB, which Disp
    /// invokes when the current clip reaches its end frame. The Task created in the constructor
    /// calls Disp, and Delete clears both the task and the player.
    /// </summary>
    public class UIWarp
    {
        public bool IsActive = false;
        public AePlayer mAe;

        public System.Action OnEndIn;
        public System.Action OnEndOut;

        Task task_;

        private System.Action EndFrameCB;

        public UIWarp(AePlayer ae)
        {
            IsActive = false;
            mAe = ae;
            task_ = new Task(Disp, Priority.USER_AE_DISP);
        }

        public void Delete()
        {
            if (task_ != null)
            {
                task_.Clear();
                task_ = null;
            }

            if (mAe != null)
            {
                mAe.Delete();
                mAe = null;
            }
        }

        /// <summary>
        /// Plays "in" once; at its end frame the callback switches to a looping "loop" and then
        /// runs onEndIn.
        /// </summary>
        public void Play(System.Action onEndIn = null)
        {
            IsActive = true;

            SePlayer.Play("Se/sysse0030");
            mAe.Play("in");
            mAe.Loop = false;

            EndFrameCB = () =>
            {
                mAe.Play("loop");
                mAe.Loop = true;
                EndFrameCB = null;
                return;
            };
            // The delegate's invocation list is fixed when Disp calls it, so the first lambda
            // setting EndFrameCB to null does not stop onEndIn from running that one time.
            EndFrameCB += onEndIn;
        }

        /// <summary>
        /// Does nothing if the player is inactive, and in that case OnEndOut does not fire.
        /// Otherwise it waits for the current loop cycle to end, plays "out" once, and at the end
        /// of "out" deactivates, stops and fires OnEndOut a single time.
        /// </summary>
        public void LoopEnd()
        {
            if (mAe.Active)
            {
                EndFrameCB = () =>
                {
                    mAe.Play("out");
                    mAe.Loop = false;

                    EndFrameCB = () =>
                    {
                        IsActive = false;
                        mAe.Stop();
                        if (OnEndOut != null)
                        {
                            OnEndOut();
                            OnEndOut = null;
                        }
                        EndFrameCB = null;
                        return;
                    };
                    return;
                };
            }
        }

        private void Disp()
        {
            if (mAe != null)
            {
                // The callback runs before Disp, so a clip switched here is drawn in the same
                // call.
                if (mAe.EndFrame && EndFrameCB != null)
                {
                    EndFrameCB();
                }

                // Draws on the front layer, then restores MAIN so that later drawing stays on the
                // main layer.
                Graphic.SetLayer(Layer.FRONT);
                mAe.Disp();
                Graphic.SetLayer(Layer.MAIN);
            }
        }
    }

    public class ReSortieData
    {
        public bool Enable;
        public string mAreaID;
        public string mMissionID;
        public int mTeamNo;

        public ReSortieData(string areaId, string missionId, int teamNo)
        {
            Enable = false;
            mAreaID = areaId;
            mMissionID = missionId;
            mTeamNo = teamNo;
        }
    }

    /// <summary>
    /// The friend list is rebuilt with a new HoldFriend made from each non-null entry, and null
    /// entries are kept as null so positions stay aligned. When friendData is null, mFriendData
    /// stays null.
    /// </summary>
    public class TmpData
    {
        public bool IsProbe;
        public string mAreaID;
        public string mMissionID;
        public int mFriendPageNo;
        public List<HoldFriend> mFriendData;
        public int mTeamNo;

        public TmpData(bool probe, string areaId, string missionId, int friendPageNo, List<HoldFriend> friendData, int teamNo)
        {
            IsProbe = probe;
            mAreaID = areaId;
            mMissionID = missionId;
            mFriendPageNo = friendPageNo;
            if (friendData != null)
            {
                mFriendData = new List<HoldFriend>();
                foreach (HoldFriend l in friendData)
                {
                    if (l == null)
                    {
                        mFriendData.Add(null);
                    }
                    else
                    {
                        mFriendData.Add(new HoldFriend(l));
                    }
                }
            }
            mTeamNo = teamNo;
        }
    }

    /// <summary>
    /// Remaining time is computed by advancing the server's "now" by the local real seconds elapsed
    /// since construction. For example, with now at 10:00, end at 12:30 and 600 s elapsed, the span
    /// is 2h20m, so Days is 0 and Hours is 2, and the HOUR text gets 2.
    /// </summary>
    public class EventTimeData
    {
        public float mStartTime { get; private set; }
        public string mEndTimeText { get; private set; }
        public string mRemainTimeText { get; private set; }
        public System.DateTime mNowTime { get; private set; }
        public System.DateTime mEndTime { get; private set; }

        public EventTimeData(string nowTime, string endTime)
        {
            mStartTime = Time.realtimeSinceStartup;
            mNowTime = Utility.ToDateTime(nowTime);
            mEndTime = Utility.ToDateTime(endTime);
            // The end time is formatted as month, day and HH:mm, then wrapped by the COLOR format;
            // the same wrapping is applied to the remaining-time text.
            mEndTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_LIST"], mEndTime.Month, mEndTime.Day, mEndTime.ToString("HH:mm"));
            mEndTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_COLOR"], mEndTimeText);
        }

        public void UpdateRemainTime()
        {
            float diff = Time.realtimeSinceStartup - mStartTime;
            System.TimeSpan span = mEndTime - mNowTime.AddSeconds(diff);
            // Once the end time has passed, the span is negative, so Days and Hours are not
            // positive and the minute branch gets a zero or negative value.
            if (span.Days > 0)
            {
                mRemainTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_DAY"], span.Days);
            }
            else if (span.Hours > 0)
            {
                mRemainTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_HOUR"], span.Hours);
            }
            else
            {
                mRemainTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_MINUTE"], span.Minutes);
            }
            mRemainTimeText = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_COLOR"], mRemainTimeText);
        }
    }

    public static bool sJumpNewMission = false;

    /// <summary>
    /// MenuTap reads the next scene, the step parameter and UseLoader from these entries.
    /// ReturnButton has no next scene and maps to START, which re-runs Init on the current
    /// sub-screen instead of leaving.
    /// </summary>
    public static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
    {
        new MainMenu.TEv( MainMenu.TYPE.TOP , "ReturnButton" , null       , (int)STEP.START  , false , false , false ),
        new MainMenu.TEv( MainMenu.TYPE.TOP , "CccButton"    , "CCC"      , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuButton"   , "SubMenu"  , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuMessage"  , "Mail"     , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.TOP , "ResourceButton" , "Shop"     , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.TOP,  "StarBadgeButton", "StarBadgeShop", (int)STEP.END, true, true, true ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "ShopButton"  , "Shop"     , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "SortieButton", "Sortie"   , (int)STEP.END    , true  , false , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "TeamButton"  , "Team"     , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "FactoryButton","Factory"  , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "StarLobbyButton", "StarLobby", (int)STEP.END , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "GachaButton" ,  "Gacha"    , (int)STEP.END    , true  , true  , true  ),
        new MainMenu.TEv( MainMenu.TYPE.MAIN , "QuestButton" ,  "Quest"    , (int)STEP.END    , true  , true  , true  ),
    };

    /// <summary>
    /// Only the first instance becomes sSortie; later instances leave it unchanged while it is
    /// non-null.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        if (sSortie == null)
        {
            sSortie = this;
        }
    }

    /// <summary>
    /// Starts the asset loads before choosing the sub-screen. The START step later waits until both
    /// the loader and the API queue are idle before calling Init.
    /// </summary>
    private void Start()
    {
        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
        MainMenu.TEvSet(sTouchEv);

        Loader.Atlas.CreateAsync("Atlas/Menu_Bg");
        Loader.Atlas.CreateAsync("Atlas/StarMapEffect");

        Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (AePlayer ae) => { Bg = ae; Bg.Play(); });
        Loader.AePlayer.CreateAsync("Ae/StarMapIn", "Atlas/StarMapEffect", (AePlayer ae) => { mUIWarpIn = new UIWarp(ae); });
        Loader.AePlayer.CreateAsync("Ae/StarMapOut", "Atlas/StarMapEffect", (AePlayer ae) => { mUIWarpOut = new UIWarp(ae); });

        // A pending challenge or a jump to a new mission discards the carried data, so the normal
        // UniverseMap path is taken.
        if (!string.IsNullOrEmpty(UniverseMap.ChallengeID) || !string.IsNullOrEmpty(UniverseMap.ChallengeMissionID) || sJumpNewMission)
        {
            sTmpData = null;
            sReSortieData = null;
        }

        //再出撃
        if (sReSortieData != null && sReSortieData.Enable)
        {
            sReSortieData.Enable = false;
            // For a re-sortie, the fleet-select sub-screen is given only the area and mission from
            // the carried data.
            mSubScene = gameObject.AddComponent<FriendFleetSelect>();
            mAreaID = sReSortieData.mAreaID;
            mMissionID = sReSortieData.mMissionID;
        }
        //通常出撃した場合
        else if (sTmpData == null)
        {
            mSubScene = gameObject.AddComponent<UniverseMap>();
        }
        //プローブで出撃した場合
        else
        {
            if (sTmpData.IsProbe)
            {
                mSubScene = gameObject.AddComponent<FleetSelect_Probe>();
            }
            //出撃艦隊を選んで出撃した場合
            else
            {
                mSubScene = gameObject.AddComponent<FriendFleetSelect>();
            }
            mAreaID = sTmpData.mAreaID;
            mMissionID = sTmpData.mMissionID;
        }

        // mStep stays NONE until the second queued action runs, so no sub-screen update happens
        // before the battle data request has been queued.
        BaseAPI.AddQueue(GetBattleAll);
        BaseAPI.AddQueue(() => { mStep = STEP.START; });
    }

    /// <summary>
    /// The menus are cleared here only when heading to battle; other exits have already stopped
    /// them in SceneEnd.
    /// </summary>
    public override void OnDestroy()
    {
        if (mGotoBattle)
        {
            MainMenu.TEvClear();
            MainMenu.Clear(MainMenu.TYPE.MAIN);
            MainMenu.Clear(MainMenu.TYPE.TOP);
        }

        if (mOpenArea != null)
        {
            mOpenArea.Clear();
            mOpenArea = null;
        }

        if (mEventTime != null)
        {
            mEventTime.Clear();
            mEventTime = null;
        }

        if (mSRankCheck != null)
        {
            mSRankCheck.Clear();
            mSRankCheck = null;
        }

        if (mGirlLevel != null)
        {
            mGirlLevel.Clear();
            mGirlLevel = null;
        }

        if (Bg != null)
        {
            Bg.Delete();
            Bg = null;
        }

        if (mUIWarpIn != null)
        {
            mUIWarpIn.Delete();
            mUIWarpIn = null;
        }

        if (mUIWarpOut != null)
        {
            mUIWarpOut.Delete();
            mUIWarpOut = null;
        }

        sSortie = null;
        Loader.Atlas.Clear("Atlas/Menu_Bg");
        Loader.Atlas.Clear("Atlas/StarMapEffect");

        BaseLoader.ClearAll();
        base.OnDestroy();
    }

    /// <summary>
    /// Draws the background every frame in every step, then advances the step machine by one step.
    /// </summary>
    public override void UpdateMain()
    {
        if (Bg != null)
        {
            Graphic.SetLayer(Layer.BACK);
            Bg.Disp();
            Graphic.SetLayer(Layer.MAIN);
        }

        switch (mStep)
        {
            case STEP.START:
                if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
                {
                    BgmPlayer.Play("Bgm/bgm002");
                    MainMenu.Play(MainMenu.TYPE.TOP);
                    MainMenu.Play(MainMenu.TYPE.MAIN);
                    Loader.AeBinary.Clear();
                    Loader.AePlayer.Clear();
                    // Init runs after the Ae loaders are cleared, and the step check below lets
                    // Init switch sub-screens itself.
                    mSubScene.Init();
                    // An Init that already changed the sub-screen (UniverseMap's jump to ChallengeID) keeps that change.
                    if (mStep == STEP.SCENECHANGE) break;
                    // If the loading screen is still up, it is hidden and GAME starts at once;
                    // otherwise a 0.5 s fade-in runs first and OnFadeEnd moves to GAME.
                    if (Loader.Screen.IsBusy)
                    {
                        Loader.Screen.Off();
                        mStep = STEP.GAME;
                    }
                    else
                    {
                        Fade.In(0.5f);
                        mStep = STEP.FADE;
                        OnFadeEnd = () => { mStep = STEP.GAME; };
                    }
                }
                break;

            // Reached after SCENECHANGE. Load is called again each frame while it returns true;
            // once it returns false, the new sub-screen is initialised and any active warp loops
            // are told to play their out clip.
            case STEP.INIT:
                if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
                {
                    if (mSubScene.Load())
                    {
                        break;
                    }

                    Loader.Screen.Off();
                    Loader.AeBinary.Clear();
                    Loader.AePlayer.Clear();
                    mSubScene.Init();
                    mUIWarpIn.LoopEnd();
                    mUIWarpOut.LoopEnd();
                    mStep = STEP.GAME;
                }
                break;

            case STEP.GAME:
                mSubScene.Game();
                mSubScene.Disp();
                break;

            case STEP.SCENECHANGE:
                // Unity destroys components at the end of the frame, so this polls until the old
                // sub-screen reads as null before adding its replacement.
                if ((Object)mSubScene == null)
                {
                    // Loaders, graphics and memory are cleared before the new component type is
                    // added.
                    BaseLoader.ClearAll();
                    Graphic.Clear();
                    Memory.Clear();
                    mSubScene = (ISortie)gameObject.AddComponent(mSubSceneType);
                    Bg.Play();
                    // Tips are shown only for FULL; MINI and NONE skip them.
                    if (mLoaderMode != LOADER_MODE.NONE && mLoaderMode == LOADER_MODE.FULL)
                    {
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }
                    mStep = STEP.INIT;
                }
                break;

            // When the loader is used, the scene loads immediately and the step becomes NONE;
            // otherwise a 0.5 s fade-out runs and SceneEnd is deferred to OnFadeEnd.
            case STEP.END:
                if (mUseLoader)
                {
                    Loader.Screen.OnTips(OriginData.GetTips());
                    SceneEnd();
                    mStep = STEP.NONE;
                }
                else
                {
                    Fade.Out(0.5f);
                    mStep = STEP.FADE;
                    OnFadeEnd = SceneEnd;
                }
                break;

            case STEP.FADE:
                if (OnFadeWait != null)
                {
                    OnFadeWait();
                }

                // The fade callbacks are dropped only after Fade.Check returns false, so OnFadeEnd
                // fires once per fade.
                if (!Fade.Check())
                {
                    OnFadeWait = null;
                    if (OnFadeEnd != null)
                    {
                        OnFadeEnd();
                        OnFadeEnd = null;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Reloading "Sortie" keeps the current music; leaving for battle stops it, and any other scene
    /// switches to bgm001.
    /// </summary>
    private void SceneEnd()
    {
        MainMenu.TEvClear();
        MainMenu.Stop(MainMenu.TYPE.TOP);
        MainMenu.Stop(MainMenu.TYPE.MAIN);

        SceneManager.LoadScene(mNextScene);

        if (mNextScene != "Sortie")
        {
            if (mGotoBattle)
            {
                BgmPlayer.Stop();
            }
            else
            {
                BgmPlayer.Play("Bgm/bgm001");
            }
        }
    }

    /// <summary>
    /// Reloads this scene through END with the loading screen, so no fade runs.
    /// </summary>
    public void SceneReload()
    {
        mStep = STEP.END;
        mUseLoader = true;
        mNextScene = "Sortie";
    }

    /// <summary>
    /// The step comes from the entry's int parameter, so END leaves the scene and START
    /// re-initialises the current sub-screen.
    /// </summary>
    public void MenuTap(MainMenu.TEv tev)
    {
        mNextScene = tev.SceneNext;
        mUseLoader = tev.UseLoader;
        mStep = (STEP)tev.Parameter;
    }

    public void GoToEventTop()
    {
        mNextScene = "SystemEvent";
        SystemEvent.NextRoom = SystemEvent.ROOM.StarGazer;
        mUseLoader = true;
        mStep = STEP.END;
    }

    /// <summary>
    /// Records mission history only for main-area missions, and clears IsNew on the mission's
    /// control flag.
    /// </summary>
    public void GoToBattle()
    {
        mNextScene = "MissionMap";
        mStep = STEP.END;
        mGotoBattle = true;
        mUseLoader = true;
        MissionMapBase.LoaderMode = MissionMapBase.LOAD_MODE.SORTIE;
        if (AreaData.AreaType == AREA_TYPE.MAIN_AREA)
        {
            UserData.UniverseMapData.SetMainMissionHistory(mMissionID);
        }
        UserData.UFlag[OriginData.Missions[mMissionID].ControlFlag].IsNew = false;
    }

    /// <summary>
    /// Destroy takes effect at frame end, so SCENECHANGE waits for the old component to read as
    /// null. The type is stored here because the new component cannot be added until then.
    /// </summary>
    public void SubSceneChange<T>(LOADER_MODE loaderMode) where T : ISortie
    {
        mSubSceneType = typeof(T);
        sSubSceneName = mSubSceneType.ToString();
        mLoaderMode = loaderMode;
        Destroy((Object)mSubScene);
        mStep = STEP.SCENECHANGE;
    }

    /// <summary>
    /// Throws if mAreaID is not a key of OriginData.Areas.
    /// </summary>
    public DataMissionArea AreaData
    {
        get
        {
            return OriginData.Areas[mAreaID];
        }
    }

    /// <summary>
    /// On success, open areas and event times come from the response. On failure, every area ID in
    /// OriginData is treated as open and no event times are recorded.
    /// </summary>
    private void GetOpenArea()
    {
        WebAPI.Mission.area(() =>
        {
            string serverTime = BaseAPI.getString(BaseAPI.DATA.SERVER_AT);
            LitJson.JsonData areas = BaseAPI.getData(BaseAPI.DATA.AREAS);
            for (int i = 0; i < areas.Count; i++)
            {
                string areaId = BaseAPI.getString(areas, i, BaseAPI.DATA.AREA);
                string endTime = BaseAPI.getString(areas, i, BaseAPI.DATA.END_AT);
                mOpenArea.Add(areaId);
                if (!string.IsNullOrEmpty(endTime))
                {
                    mEventTime.Add(areaId, new EventTimeData(serverTime, endTime));
                }
            }
        }, () =>
        {
            foreach (string areaId in OriginData.Areas.List.Keys)
            {
                mOpenArea.Add(areaId);
            }
        });
    }

    /// <summary>
    /// Queues the battle_all request. Its success handler overwrites team, flag, probe and boost
    /// state, and its failure handler does nothing.
    /// </summary>
    private void GetBattleAll()
    {
        BaseAPI.AddQueue(() =>
        {
            WebAPI.Battle.battle_all(() =>
            {
                UserData.Girls.UpdateTime = 0f;

                LitJson.JsonData timeover = BaseAPI.getData(BaseAPI.DATA.TIMEOVER);
                for (int i = 0; i < timeover.Count; i++)
                {
                    int charaId = BaseAPI.getInt(timeover, i, BaseAPI.DATA.ID);
                    // Fatigue is overwritten for each girl ID listed in the timeover array.
                    UserData.Girls.Holder[charaId].Fatigue = BaseAPI.getInt(timeover, i, BaseAPI.DATA.FATIGUE);
                }

                //09 艦隊編成
                LitJson.JsonData getUnits = BaseAPI.getData(BaseAPI.DATA.GETUNITS);
                for (int i = 0; i < UserData.Root.TeamListMax; i++)
                {
                    // Each team slot from 0 to TeamListMax - 1 reads its own part of the same
                    // response.
                    UserData.Teams[i].ServerRead_Recv2(getUnits, i);
                }

                LitJson.JsonData completeMission = BaseAPI.getData(BaseAPI.DATA.COMPLETE_MISSION);
                string flags = BaseAPI.getString(completeMission, BaseAPI.DATA.FLAG);
                // The flag list is comma-separated and matches the status array by index, so "A,B"
                // with status [2,1] sets A to 2 and B to 1. Flags unknown to UFlag are skipped.
                if (!string.IsNullOrEmpty(flags))
                {
                    string[] flag = flags.Split(',');
                    int[] status = BaseAPI.getIntArray(completeMission, BaseAPI.DATA.STATUS);
                    for (int i = 0; i < flag.Length; i++)
                    {
                        if (UserData.UFlag.Data.ContainsKey(flag[i]))
                        {
                            UserData.UFlag.Data[flag[i]].State = (UserFlagData.STATE)status[i];
                        }
                    }
                }

                LitJson.JsonData releaseArea = BaseAPI.getData(BaseAPI.DATA.RELEASE_AREA);
                string serverTime = BaseAPI.getString(releaseArea, BaseAPI.DATA.SERVER_AT);
                LitJson.JsonData areas = BaseAPI.getData(releaseArea, BaseAPI.DATA.AREAS);
                for (int i = 0; i < areas.Count; i++)
                {
                    string areaId = BaseAPI.getString(areas, i, BaseAPI.DATA.AREA);
                    string endTime = BaseAPI.getString(areas, i, BaseAPI.DATA.END_AT);
                    mOpenArea.Add(areaId);
                    if (!string.IsNullOrEmpty(endTime))
                    {
                        mEventTime.Add(areaId, new EventTimeData(serverTime, endTime));
                    }
                }

                LitJson.JsonData getProbeState = BaseAPI.getData(BaseAPI.DATA.GET_PROBE_STATE);
                // All probe data is cleared first, so fleets missing from the response end up with
                // none.
                foreach (TeamData l in UserData.Teams.Fleet)
                {
                    if (l != null)
                    {
                        l.mProbeData = null;
                    }
                }
                // The server may send a bare boolean instead of a list; in that case no fleet gets
                // probe data.
                if (getProbeState.ToString() != "True" && getProbeState.ToString() != "False")
                {
                    for (int i = 0; i < getProbeState.Count; i++)
                    {
                        int fleetIndex = BaseAPI.getInt(getProbeState, i, BaseAPI.DATA.NO);
                        UserData.Teams[fleetIndex].mProbeData = new TeamData.ProbeData(BaseAPI.getString(getProbeState, i, BaseAPI.DATA.PROBE_AREA_ID),
                                                                           BaseAPI.getString(getProbeState, i, BaseAPI.DATA.SERVER_AT),
                                                                           BaseAPI.getString(getProbeState, i, BaseAPI.DATA.PROBE_AT),
                                                                           BaseAPI.getInt(getProbeState, i, BaseAPI.DATA.PROBE_STATE));
                    }
                }
                LitJson.JsonData sRankCheck = BaseAPI.getData(BaseAPI.DATA.CHECK_S_RANK);
                // Every mission starts at false, so missions absent from the response read as not
                // S-ranked; IDs not in OriginData are ignored.
                foreach (KeyValuePair<string, DataMission> l in OriginData.Missions.List)
                {
                    mSRankCheck.Add(l.Key, false);
                }
                for (int i = 0; i < sRankCheck.Count; i++)
                {
                    string missionId = BaseAPI.getString(sRankCheck, i, BaseAPI.DATA.ENUM_ID);
                    bool missionRank = BaseAPI.getInt(sRankCheck, i, BaseAPI.DATA.RANK) == 1;
                    if (mSRankCheck.ContainsKey(missionId))
                    {
                        mSRankCheck[missionId] = missionRank;
                    }
                }
                LitJson.JsonData girlLevelData = BaseAPI.getData(BaseAPI.DATA.DIFFICULTY);
                foreach (KeyValuePair<string, DataMission> l in OriginData.Missions.List)
                {
                    mGirlLevel.Add(l.Key, 0);
                }
                for (int i = 0; i < girlLevelData.Count; i++)
                {
                    string missionId = BaseAPI.getString(girlLevelData, i, BaseAPI.DATA.ENUM_ID);
                    int girlLevel = BaseAPI.getInt(girlLevelData, i, BaseAPI.DATA.GIRL_LEVEL);
                    if (mGirlLevel.ContainsKey(missionId))
                    {
                        mGirlLevel[missionId] = girlLevel;
                    }
                }
                LitJson.JsonData checkNowBoost = BaseAPI.getData(BaseAPI.DATA.CHECK_NOW_BOOST);
                int number = BaseAPI.getInt(checkNowBoost, BaseAPI.DATA.EXP_BOOST_NUM);
                System.DateTime boostServerTime = Utility.ToDateTime(BaseAPI.getString(checkNowBoost, BaseAPI.DATA.SERVER_AT));
                LitJson.JsonData expBoost = BaseAPI.getData(checkNowBoost, BaseAPI.DATA.EXP_BOOST);
                // At most `number` entries are processed, and never more than the array holds, so
                // a count of 3 with 2 entries updates 2. A boost with a known ID is updated in
                // place; otherwise a new one is added.
                for (int i = 0; i < number; i++)
                {
                    if (i >= expBoost.Count)
                    {
                        break;
                    }
                    int id = BaseAPI.getInt(expBoost[i], BaseAPI.DATA.ID);
                    int index = UserData.Root.ExpUp.Holder.FindIndex((ExpUpChild a) => { return a.ID == id; });
                    if (index >= 0)
                    {
                        UserData.Root.ExpUp.Holder[index].Set(boostServerTime, expBoost[i]);
                    }
                    else
                    {
                        ExpUpChild expUp = new ExpUpChild();
                        expUp.Set(boostServerTime, expBoost[i]);
                        UserData.Root.ExpUp.Holder.Add(expUp);
                    }
                }
                // The loop iterates over a copy so entries can be removed from the holder
                // mid-loop; every entry whose IsUpdate is false is dropped.
                List<ExpUpChild> remove = new List<ExpUpChild>(UserData.Root.ExpUp.Holder);
                foreach (ExpUpChild l in remove)
                {
                    if (!l.IsUpdate)
                    {
                        UserData.Root.ExpUp.Holder.Remove(l);
                    }
                }
            }, () =>
            {
            });
        });
    }
}
