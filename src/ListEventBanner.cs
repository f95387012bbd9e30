/*
 * Shows a scrollable list of event banners, each opening a scene or a web view when tapped. The
 * constructor queues an event-list request whose callback builds EvBanner entries and, if any
 * exist, starts a task that calls BannerLoad each frame to fetch banner textures one at a time.
 * Init builds a world-space canvas, its camera and the scroll view, then fills the scroll view
 * from the list as it stands at that moment. Main is called every frame: it draws the base layout,
 * waits until every banner reports END, then handles taps. Delete releases the layouts, banners,
 * tasks, canvas and texture manager.
 */
using System;
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

public class ListEventBanner
{
    enum AE
    {
        BASE,
        Length,
    }
    // ---------------
    private AePlayer[] mAe = new AePlayer[(int)AE.Length];

    // ---------------
    public enum LOAD
    {
        START,
        WAIT,
        END,
    }

    enum MAIN_STATE
    {
        NONE,
        LOAD,
        IDLE,
        CONNECT,
        END,
    }
    MAIN_STATE mMainState;
    LOAD mLoadState;

    //バナー情報格納用リスト
    List<EvBanner> mEvBannerList;
    EvBanner mTempBanner;

    //遷移で終わるのでインスタンス保持
    public bool Enable { get; set; }
    public string ChangeScene { get; private set; }

    BannerTextureManager mBunnerManager;
    Task mTask;

    public ScrollView mScrollView;
    private Canvas mCanvas;

    /// <summary>
    /// Entry count reported by the server, used as the loop bound when reading the events array.
    /// </summary>
    private int mEventNumber;

    public ListEventBanner()
    {
        Enable = true;
        ChangeScene = null;
        mEventNumber = 0;
        mLoadState = LOAD.START;
        mMainState = MAIN_STATE.NONE;

        //リストの生成
        mEvBannerList = new List<EvBanner>();
        // Texture loader that combines a remote base location with each banner's Path and caches
        // under the temporary data path; BannerLoad holds at most one request in flight on it.
        mBunnerManager = new BannerTextureManager("https://banner-cdn.example/www08/production/banner/", Garrimex.File.TempDataPath);


        //routine
        BaseAPI.AddQueue(() =>
        {
            //リクエスト
            WebAPI.Event_list.get_event_list(() =>
            {
                // Runs inside the request callback, so the list stays empty until the response
                // arrives; if no events come back, the main state stays NONE and Main only draws
                // the base layout.
                mEventNumber = BaseAPI.getInt(BaseAPI.DATA.EVENT_NUM);
                LitJson.JsonData data = BaseAPI.getData(BaseAPI.DATA.EVENTS);
                for (int i = 0; i < mEventNumber; i++)
                {
                    int type = BaseAPI.getInt(data, i, BaseAPI.DATA.TYPE);
                    string id = BaseAPI.getString(data, i, BaseAPI.DATA.ID);
                    string banner = BaseAPI.getString(data, i,BaseAPI.DATA.BANNER);
                    int time = BaseAPI.getInt(data, i, BaseAPI.DATA.TIME);
                    // Only WEB entries carry a URL; the others keep an empty string, which nothing
                    // else reads for them.
                    string url = string.Empty;
                    if(type == (int)EvBanner.TYPE.WEB)
                    {
                        url = BaseAPI.getString(data, i, BaseAPI.DATA.URL);
                    }
                    var ev_banner = new EvBanner((EvBanner.TYPE)type, id, time, banner, url);
                    mEvBannerList.Add(ev_banner);
                }

                //イベントが現在開催中
                if (mEvBannerList.Count > 0)
                {
                    mMainState = MAIN_STATE.LOAD;
                    // The task calls BannerLoad repeatedly until it reaches LOAD.END and clears
                    // the task itself.
                    mTask = new Task(BannerLoad, Priority.USER_SCENE_MAIN);
                }
            }, null);
        });

        //UI系を生成
        Loader.AePlayer.CreateAsync("Ae/EventListBase", "Atlas/EventList", (ae)=>{ mAe[(int)AE.BASE] = ae;
            // Depth testing is turned off on these layers so they draw regardless of depth.
            mAe[(int)AE.BASE]["CircleNull"].ZTest = false;
            mAe[(int)AE.BASE]["Circle1"].ZTest = false;
            mAe[(int)AE.BASE]["Circle2"].ZTest = false;
            mAe[(int)AE.BASE]["Circle3"].ZTest = false;
            mAe[(int)AE.BASE].Play();
        });
    }


    public void Init()
    {
        //ScrollViewの生成
        mScrollView = null;
        // The GameObject owns the canvas, scaler, raycaster, camera and the scroll view child, so
        // Delete can tear them all down by destroying it.
        GameObject sc_obj = new GameObject();
        sc_obj.name = "CanvasEventBanner";
        mCanvas = sc_obj.AddComponent<Canvas>();
        mCanvas.renderMode = RenderMode.WorldSpace;
        mCanvas.pixelPerfect = false;
        UnityEngine.UI.CanvasScaler cs = sc_obj.AddComponent<UnityEngine.UI.CanvasScaler>();
        cs.uiScaleMode = UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize;
        // With Expand matching, a 1920x1080 reference on a 2400x1080 screen keeps the height scale
        // at 1 and widens the canvas instead of cropping.
        cs.referenceResolution = new Vector2(1920f, 1080f);
        cs.screenMatchMode = UnityEngine.UI.CanvasScaler.ScreenMatchMode.Expand;
        cs.referencePixelsPerUnit = 100;
        UnityEngine.UI.GraphicRaycaster gr = sc_obj.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        gr.ignoreReversedGraphics = true;
        gr.blockingObjects = UnityEngine.UI.GraphicRaycaster.BlockingObjects.None;

        GameObject sc_prefab = (GameObject)GameObject.Instantiate(Resources.Load("PkgPrefab/ScrollView/ScrollView"));
        sc_prefab.name = "ScrollView";
        sc_prefab.SetParent(sc_obj);
        sc_prefab.transform.localPosition = Vector3.zero;
        mScrollView = sc_prefab.GetComponent<ScrollView>();

        Camera camera = sc_obj.AddComponent<Camera>();
        // The camera renders only the UI layer, and SetLayerAll moves the canvas tree onto it so
        // the camera actually sees the scroll view.
        camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
        Dalrenex.Utility.SetLayerAll(sc_obj, LayerMask.NameToLayer("UI"));
        camera.depth = 90.0f;
        // Clearing only depth keeps whatever lower-depth cameras drew, so the list renders over
        // the scene behind it.
        camera.clearFlags = CameraClearFlags.Depth;
        camera.orthographic = true;
        // Near and far planes of -1 and 1 with an orthographic size of 1 frame a thin volume
        // around the canvas plane at distance 0.
        camera.nearClipPlane = -1.0f;
        camera.farClipPlane = 1.0f;
        camera.orthographicSize = 1.0f;

        mCanvas.worldCamera = camera;
        mCanvas.planeDistance = 0.0f;

        //SCにイベントバナーをセットする
        StartMakeSC();
    }

    /// <summary>
    /// Rebuilds the scroll view from mEvBannerList as it currently is; banners added later by the
    /// request callback only appear if this runs again.
    /// </summary>
    private void StartMakeSC()
    {
        mCanvas.enabled = true;

        //scrollviewに中身があれば破棄する
        mScrollView.Clear();
        mScrollView.gameObject.SetActive(true);
        mScrollView.m_ScrollRect.enabled = true;
        mScrollView.m_Scrollbar.gameObject.SetActive(true);
        mScrollView.m_ScrollRect.verticalNormalizedPosition = 1f;
        Dalrenex.Utility.SetLayerAll(mScrollView.gameObject, LayerMask.NameToLayer("UI"));
        // Binding the scroll rect and scrollbar into the base layout's named layers lets that
        // layout place them and lets Main read taps on "ScrollArea".
        mAe[(int)AE.BASE]["ScrollArea"] = new ScrollView.AeLayer( mScrollView.DispScrollRect );
        mAe[(int)AE.BASE]["ScrollBar"] = new ScrollView.AeLayer( mScrollView.DispScrollbar );

        mScrollView.m_ScrollRect.verticalNormalizedPosition = 1f;

        if(mEvBannerList.Count > 0)
        {
            // Each banner's animation is stopped before any is restarted, so all cells play from
            // the same point.
            for (int i = 0; i < mEvBannerList.Count; i++)
            {
                mEvBannerList[i].mAe.Stop();
            }
            for (int i = 0; i < mEvBannerList.Count; i++)
            {
                mEvBannerList[i].mAe.Play();
                //ScrollViewにオブジェクトを追加する
                mScrollView.AddContent(240, mEvBannerList[i].mAe);
            }
        }

        // The "Nothing" layer is shown only when the list is empty.
        mAe[(int)AE.BASE]["Nothing"].Visible = mEvBannerList.Count > 0 ? false : true;
    }

    /// <summary>
    /// Hides the scroll view and, through Enable, stops Main from drawing or handling input; the
    /// canvas itself stays enabled.
    /// </summary>
    public void DispOnOff(bool flag)
    {
        Enable = flag;
        if (mScrollView != null)
        {
            mScrollView.gameObject.SetActive(Enable);
        }
    }

    public void Main()
    {
        if(Enable == false)
        {
            return;
        }

        if (mAe[(int)AE.BASE] != null)
        {
            Garrimex.Graphic.SetLayer(Layer.FRONT);
            mAe[(int)AE.BASE].Disp();
            Garrimex.Graphic.SetLayer(Layer.MAIN);
        }

        switch (mMainState)
        {
            // Holds the list at the top while textures are loading; on an empty list the check
            // passes at once, though the constructor never enters this state then.
            case MAIN_STATE.LOAD:
                mScrollView.m_ScrollRect.verticalNormalizedPosition = 1f;
                bool sc_flag = true;
                if (mEvBannerList != null)
                {
                    for (int i = 0; i < mEvBannerList.Count; i++)
                    {
                        if (mEvBannerList[i].State != EvBanner.STATE.END)
                        {
                            //falseだと次の処理に移らない
                            sc_flag = false;
                        }
                    }
                }
                if (sc_flag) { mMainState = MAIN_STATE.IDLE; }
                break;
            case MAIN_STATE.IDLE:
                // A tap is accepted only when the scroll view is not scrolling, so a drag that
                // ends on a banner does not open it.
                if (!mScrollView.IsScrolling && mAe[(int)AE.BASE]["ScrollArea"].Tap)
                {
                    for (int i = 0; i < mEvBannerList.Count; i++)
                    {
                        var ev_ober = mEvBannerList[i];
                        //タップしたイベントは押下、指がスクロールビューにいる
                        if (ev_ober.mAe["EventBanner"].Tap && mScrollView.m_ScrollContents[i].IsDisp)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            switch (ev_ober.Type)
                            {
                                case EvBanner.TYPE.JIGEN:
                                    // A JIGEN banner passes its Id to the map and ends in END,
                                    // after which the owner is expected to read ChangeScene.
                                    ChangeScene = "Sortie";
                                    UniverseMap.ChallengeID = ev_ober.Id;
                                    mMainState = MAIN_STATE.END;
                                    break;
                                case EvBanner.TYPE.SYSTEM:
                                    // Leaving IDLE before the callback runs stops further taps
                                    // from starting a second check. A passed check sets a scene and
                                    // ends in END; a failed one returns to IDLE.
                                    mMainState = MAIN_STATE.CONNECT;
                                    SystemEvent.HoldingCheck((check) => 
                                    {
                                        if (check)
                                        {
                                            ChangeScene = "SystemEvent";
                                            SystemEvent.NextRoom = SystemEvent.ROOM.StarGazer;
                                            mMainState = MAIN_STATE.END;
                                        }
                                        else
                                        {
                                            mMainState = MAIN_STATE.IDLE;
                                        }
                                    }, null);
                                    break;
                                case EvBanner.TYPE.WEB:
                                    // CONNECT blocks further taps while the web view is open;
                                    // closing it brings the state back to IDLE.
                                    mMainState = MAIN_STATE.CONNECT;
                                    //リンクを格納
                                    var url = OriginData.Url.ServerSwitch() + ev_ober.Url;
                                    FullWebView.Open(url, true, () =>
                                    {
                                        //閉じる
                                        mMainState = MAIN_STATE.IDLE;
                                    },"ListEventBanner_WebView");
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                break;
            case MAIN_STATE.CONNECT:
                //ネット接続中
                break;
            case MAIN_STATE.END:
                //飛び先のソテシーンが動作するのでUpDateは触らない
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// リスト内のバナー情報からURLで画像を取得します
    /// </summary>
    public void BannerLoad()
    {
        switch (mLoadState)
        {
            case LOAD.START:
                for (int i = 0; i < mEvBannerList.Count; i++)
                {
                    mTempBanner = mEvBannerList[i];
                    if (mTempBanner.State == EvBanner.STATE.START)
                    {
                        mBunnerManager.LoadAsync(mTempBanner.Path);
                        mEvBannerList[i].State = EvBanner.STATE.WAIT;
                        mLoadState = LOAD.WAIT;
                        // Returning here keeps only one texture request active; the manager's
                        // single GetAsync result is assumed to belong to mTempBanner.
                        return;
                    }
                }
                //読み込み完了
                mLoadState = LOAD.END;
                break;
            case LOAD.WAIT:
                //AeLayer生成完了待ち
                if(mTempBanner.mAe != null)
                {
                    var texture = mBunnerManager.GetAsync();
                    if (texture != null)
                    {
                        mTempBanner.mAe["EventBanner"].Texture = texture;
                        // Marking the banner END lets its own fade-in task start and counts toward
                        // Main leaving LOAD.
                        mTempBanner.State = EvBanner.STATE.END;
                        mLoadState = LOAD.START;
                        mTempBanner = null;
                    }
                }
                break;

            case LOAD.END:
                if (mTask != null)
                {
                    mTask.Clear();
                    mTask = null;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Destroy on the canvas object is deferred by Unity to the end of the frame, so the scroll
    /// view is still valid when Clear is called afterwards.
    /// </summary>
    public void Delete()
    {
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }        
            }
            mAe = null;
        }

        if(mEvBannerList != null)
        {
            for(int i = 0; i < mEvBannerList.Count; i++)
            {
                mEvBannerList[i].Delete();
                mEvBannerList[i] = null;
            }
            mEvBannerList = null;
        }

        if (mTask != null)
        {
            mTask.Clear();
            mTask = null;
        }

        if (mCanvas != null)
        {
            GameObject.Destroy(mCanvas.gameObject);
            mCanvas = null;
        }

        if (mScrollView != null)
        {
            mScrollView.Clear();
            mScrollView = null;
        }

        if (mBunnerManager != null)
        {
            mBunnerManager.Delete();
            mBunnerManager = null;
        }
    }


    /// <summary>
    /// Holds one event's data, its cell layout and a per-banner task that fades the cell in once
    /// its texture is set.
    /// </summary>
    public class EvBanner
    {
        public enum STATE
        {
            START,
            WAIT,
            END,
        }

        public enum TYPE
        {
            SYSTEM,
            JIGEN,
            WEB,
        }

        public EvBanner(TYPE type, string id, int limit, string path, string url)
        {
            mFadeTime = 0.05f;
            this.Type = type;
            this.Path = path;
            this.Id = id;
            this.Url = url;
            this.State = EvBanner.STATE.START;


            Loader.AePlayer.CreateAsync("Ae/EventListCell", "Atlas/EventList", (ae) => 
            {
                mAe = ae;
                // Limit is assigned only when the cell layout arrives, so it reads 0 until then.
                Limit = limit;
                mAe.Alpha = 0;
                mAe["EventLimit"].String = Dalrenex.Utility.GetLimitTimeString(limit);
                // The fade task starts with the layout but does nothing until BannerLoad sets
                // State to END.
                mTask = new Task(Main, Priority.USER_SCENE_MAIN);
            });
        }

        float mFadeTime;
        Task mTask;

        public TYPE Type { get; private set; }
        public STATE State { get; set; }
        public int Limit { get; private set; }
        public string Path { get; private set; }
        public string Id { get; private set; }
        public string Url { get; private set; }        
        public AePlayer mAe;

        /// <summary>
        /// Fades alpha toward 1 by the share of remaining fade time this frame uses. With mFadeTime
        /// 0.05 and frames of 0.016, alpha goes 0, 0.32, 0.64, 0.96, and on the fourth frame the
        /// remaining 0.002 is below the frame time, so alpha is set to 1 and the task cleared.
        /// </summary>
        public void Main()
        {
            //loadBannerの後に呼ぶ事
            if (State != EvBanner.STATE.END) { return; }

            float sc_time = Time.deltaTime;
            if (mFadeTime <= sc_time)
            {
                mAe.Alpha = 1f;
                mTask.Clear();
                mTask = null;
            }
            else
            {
                //非線形
                mAe.Alpha += (1f - mAe.Alpha) * (sc_time / mFadeTime);
                mFadeTime -= sc_time;
            }
        }

        public void Delete()
        {
            if(mAe != null)
            {
                mAe.Delete();
                mAe = null;
            }
            if(mTask != null)
            {
                mTask.Clear();
                mTask = null;
            }
        }
    }
}
