/*
 * Builds a screen-space UI canvas with its own orthographic camera and scroll view, and shows the
 * player's held materials as a scrolling list of checkbox cells, two to a row. The constructor
 * starts two async loads, the shared list atlas and the base animation. LoadCheck sets
 * IsLoadComplete once both have arrived, and Init must not run before that because it indexes both
 * resources. Play either rebuilds the list or reshows the cells already built. The rebuild goes
 * through the WAIT_LOADER state, which Main advances on repeated calls while also recording that
 * call's button, tap and push results for TapDecide, TapCancel, TapMat and PushMat to read.
 */
using UnityEngine;
using UnityEngine.UI;
using Garrimex;

using System;
using System.Collections.Generic;

public class CommonListMaterial {
    // @Constant: 一行のスクロール数
    const int SCROLL_LINE_INTERVAL = 96;
    // @Constant: SEゲージのブロック数.
    const int SE_GAUGE_BLOCK_NUM   = 5;
    // @Constant: CELL_NUM_PER_LINE
    const int CELL_NUM_PER_LINE = 2;
    // @Enum: AE.
    enum AE {
        BASE,
        Length,
    };
    /// <summary>
    /// Values index mTapButton, and Length sizes it.
    /// </summary>
    public enum BUTTON {
        DECIDE,
        CANCEL,
        Length,
    };
    // @Enum: リソース読み込み.
    enum LOAD {
        ATLAS,
        AE,
        Length,
    };
    /// <summary>
    /// LIST reads input; WAIT_LOADER holds until BaseLoader is idle and then rebuilds the list once
    /// before returning to LIST.
    /// </summary>
    enum STATE {
        LIST,
        WAIT_LOADER,
        Length,
    };

    /// <summary>
    /// One list entry. SetMatList splits a held stack into entries of at most 99, so Count here is
    /// 1 to 99.
    /// </summary>
    public struct ListMaterial
    {
        public HoldMaterial Material;
        public int Count;
    };
    /// <summary>
    /// Per-entry record handed out by TapMat and PushMat. Index equals its key in mCellList, and
    /// Atlas is the shared list atlas, not the icon atlas.
    /// </summary>
    public class MatCell
    {
        public int Index;
        public AePlayer Ae;
        public Atlas Atlas;
        public HoldMaterial Material;
        public int Count;

        public MatCell
        (
            int _index = -1,
            AePlayer _cell = null,
            Atlas _atlas = null,
            HoldMaterial _material = null,
            int _count = -1
        )
        {
            Index = _index;
            Ae = _cell;
            Atlas = _atlas;
            Material = _material;
            Count = _count;
        }
    };

    /// <summary>
    /// One flag per LOAD value, each set by its own load callback; LoadCheck needs all of them
    /// true.
    /// </summary>
    bool[] mRecourceLoad;

    // @Variable: Canvas.
    Canvas mCanvas;
    // @Variable: 状態.
    STATE mState;

    /* リソース */
    // @Variable: アトラス.
    Atlas mAtlasList;
    // @Variable: Ae.
    AePlayer[] mAe;

    // @Variable: 素材リスト.
    List<HoldMaterial> mBaseList;
    // @Variable: 素材リスト.
    List<ListMaterial> mMatList;

    // @Variable: 新規.
    bool mIsNew;

    // @Variable: ボタンタップフラグ.
    bool[] mTapButton;
    // @Variable: 素材リストタップフラグ.
    MatCell mTapMat;
    // @Variable: 素材リストプッシュフラグ.
    MatCell mPushMat;

    // @Variable: ScrollView.
    ScrollView mScrollView;
    /// <summary>
    /// Keyed by list index. Entries arrive out of order as async loads finish, so lookups go by key
    /// rather than by insertion order.
    /// </summary>
    Dictionary<int, MatCell> mCellList;


    // @Contractor: .
    public CommonListMaterial() {
        var go = new GameObject();
        go.name = "Canvas_CommonListMaterial";
        mCanvas = go.AddComponent<Canvas>();
        mCanvas.renderMode   = RenderMode.ScreenSpaceCamera;
        mCanvas.pixelPerfect = false;

        CanvasScaler scaler    = go.AddComponent<CanvasScaler>();
        scaler.uiScaleMode     = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        scaler.referenceResolution = new Vector2(1920.0f, 1080.0f);
        scaler.screenMatchMode     = CanvasScaler.ScreenMatchMode.Expand;
        scaler.referencePixelsPerUnit = 100.0f;

        GraphicRaycaster raycast = go.AddComponent<GraphicRaycaster>();
        raycast.ignoreReversedGraphics = true;
        raycast.blockingObjects = GraphicRaycaster.BlockingObjects.None;

        // ScrollView
        var scv_obj = GameObject.Instantiate( Resources.Load("PkgPrefab/ScrollView/ScrollView" ) ) as GameObject;
        scv_obj.name = "ScrollView";
        scv_obj.SetParent(go);
        scv_obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        mScrollView = scv_obj.GetComponent<ScrollView>();

        var camera           = go.AddComponent<Camera>();
        // Renders only the UI layer and clears depth only, so at depth 60 it draws over cameras
        // with a lower depth instead of wiping their image.
        camera.cullingMask   = 1 << LayerMask.NameToLayer("UI");
        Dalrenex.Utility.SetLayerAll(go, LayerMask.NameToLayer("UI"));
        camera.depth         = 60;
        camera.clearFlags    = CameraClearFlags.Depth; // Only Depth.
        camera.orthographic  = true;
        // A clip range of -1 to 1 together with planeDistance 0 keeps the canvas plane inside the
        // view volume.
        camera.nearClipPlane = -1.0f;
        camera.farClipPlane  =  1.0f;
        camera.orthographicSize = 1.0f;

        mCanvas.worldCamera = camera;
        mCanvas.planeDistance = 0.0f;

        IsLoadComplete = false;
        mRecourceLoad  = new bool[(int)LOAD.Length];

        mAe = new AePlayer[ (int)AE.Length ];

        // The two loads run in parallel and either may finish first, so each callback sets its own
        // flag and re-runs LoadCheck.
        Loader.Atlas.CreateAsync (
            "Atlas/CommonList",
            (atlas) => {
                mAtlasList = atlas;
                mRecourceLoad[(int)LOAD.ATLAS] = true;
                LoadCheck();
            },
            false,
            false
        );

        Loader.AePlayer.CreateAsync (
            "Ae/CommonList",
            "Atlas/CommonList",
            (ae) => {
                mAe[(int)AE.BASE] = ae;
                mRecourceLoad[(int)LOAD.AE] = true;
                LoadCheck();
            }
        );

        mTapButton = new bool[(int)BUTTON.Length];
        mTapMat    = null;
        mPushMat   = null;

        mBaseList = new List<HoldMaterial>();
        mMatList  = new List<ListMaterial>();

        mCellList = new Dictionary<int, MatCell>();
    }

    public bool IsLoadComplete { get; set; }
    /// <summary>
    /// Example: if the atlas arrives first the flags are [true, false] and the result stays false;
    /// when the animation arrives the result becomes true.
    /// </summary>
    void LoadCheck() {
        bool isLoad = true;
        for( int i = 0; i < (int)LOAD.Length; ++i ) {
            if( !mRecourceLoad[i] ) {
                isLoad = false;
            }
        }
        IsLoadComplete = isLoad;
    }

    // @Method: 破棄.
    public void Destroy() {

        // The scroll view object is a child of the canvas object, so it is cleared before the
        // canvas object is destroyed.
        if( mScrollView != null ) {
            mScrollView.Clear();
            mScrollView = null;
        }

        if( mCanvas != null ) {
            UnityEngine.Object.Destroy( mCanvas.gameObject );
            mCanvas = null;
        }

        if( mAe != null ) {
            for( int i = 0; i < (int)AE.Length; ++i ) {
                if( mAe[i] != null ) {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }

        if( mBaseList != null ) {
            mBaseList.Clear();
            mBaseList = null;
        }

        if( mMatList != null ) {
            mMatList.Clear();
            mMatList = null;
        }

        // Only drops each cell's animation reference without deleting it, walking keys 0 to
        // Count-1.
        if( mCellList != null ) {
            for( int i = 0; i < mCellList.Count; ++i ) {
                if( !mCellList.ContainsKey(i) ) {
                    continue;
                }
                if( mCellList[i] == null ) {
                    continue;
                }
                if( mCellList[i].Ae != null ) {
                    mCellList[i].Ae = null;
                }
            }
            mCellList.Clear();
            mCellList = null;
        }

        mAtlasList    = null;
        mRecourceLoad = null;
        mTapButton    = null;
        mTapMat       = null;
        mPushMat      = null;

        // Releases the shared atlas by path. Afterwards nothing here is usable until a new
        // instance is constructed.
        Loader.Atlas.Clear("Atlas/CommonList");

        IsLoadComplete = false;
    }
    // @Method: 初期化.
    public void Init() {
        // Needs IsLoadComplete, since the lines below index mAe and mAtlasList. It keeps only
        // materials with a positive count.
        mBaseList.Clear();
        mBaseList = UserData.Materials.GetHoldMaterials(a => (a != null && a.Count > 0));

        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);

        mState = STATE.LIST;

        mIsNew = true;

        // Replaces the title layer's image with a frame from the list atlas.
        mAe[(int)AE.BASE]["TitleFont_1"] = mAtlasList["TitleFont_4"];

        mAe[(int)AE.BASE]["SwitchArmsMain"].Visible = false;
        mAe[(int)AE.BASE]["SwitchArmsSub"].Visible  = false;
        mAe[(int)AE.BASE]["SwitchArmsFrame_L"].Visible = false;
        mAe[(int)AE.BASE]["SwitchArmsFrame_R"].Visible = false;

        // Binds the ListArea and ScrollBar layers to the scroll view's display objects, so the
        // base animation positions them.
        mAe[(int)AE.BASE]["ListArea"]  = new ScrollView.AeLayer( mScrollView.DispScrollRect );
        mAe[(int)AE.BASE]["ScrollBar"] = new ScrollView.AeLayer( mScrollView.DispScrollbar );

        // Hint and selection count start hidden until the owner sets them.
        SetHintText();
        SetSelectNumText(-1, -1);

        // The canvas stays hidden until WAIT_LOADER finishes a build or StartMakeSC reshows it.
        mCanvas.enabled = false;
    }
    public void Disp() {
        if( mAe == null ) {
            return;
        }
        for( int j = 0; j < (int)AE.Length; ++j ) {
            if( mAe[j] != null ) {
                mAe[j].Disp();
            }
        }
    }
    public void Main() {
        // Results are cleared on every call, so a tap is reported for exactly one Main call.
        for( int i = 0; i < mTapButton.Length; ++i ) {
            mTapButton[i] = false;
        }
        mTapMat  = null;
        mPushMat = null;

        switch( mState ) {
            case STATE.LIST:

                // タップ取得.
                if( mAe[(int)AE.BASE]["DecisionButton"].Tap ) {
                    mTapButton[(int)BUTTON.DECIDE] = true;
                }
                else if( mAe[(int)AE.BASE]["AllCancelButton"].Tap ) {
                    mTapButton[(int)BUTTON.CANCEL] = true;
                }
                else if( (mScrollView.IsScrolling == false) && mAe[(int)AE.BASE]["ListArea"].Tap ) {
                    if( mCellList != null && mCellList.Count >= 1 ) {
                        for( int i = 0; i < mCellList.Count; ++i ) {
                            if( !mCellList.ContainsKey(i) ) {
                                continue;
                            }
                            if( mCellList[i] == null ) {
                                continue;
                            }
                            if( mCellList[i].Ae == null ) {
                                continue;
                            }
                            // TapAreaオブジェクトを探すのがなんか無駄。
                            if( mCellList[i].Ae["TapArea"].Tap && mScrollView.m_ScrollContents[i/CELL_NUM_PER_LINE].IsDisp ) {
                                mTapMat = mCellList[i];
                            }
                        }
                    }
                }
                else if(
                    (mScrollView.IsScrolling == false) &&
                    mAe[(int)AE.BASE]["ListArea"].Push &&
                    (mCellList != null) && mCellList.Count >= 1
                )
                {
                    for( int i = 0; i < mCellList.Count; ++i ) {
                        if( !mCellList.ContainsKey(i) ) {
                            continue;
                        }
                        if( mCellList[i] == null ) {
                            continue;
                        }
                        if( mCellList[i].Ae == null ) {
                            continue;
                        }
                        // TapAreaオブジェクトを探すのがなんか無駄。
                        if( mCellList[i].Ae["TapArea"].Push && mScrollView.m_ScrollContents[i/CELL_NUM_PER_LINE].IsDisp ) {
                            mPushMat = mCellList[i];
                        }
                    }
                }
                break;

            case STATE.WAIT_LOADER:
                // The rebuild waits for the loader to be idle.
                if( !BaseLoader.IsBusy ) {
                    // キャッシュを削除.
                    Loader.AePlayer.Clear();

                    mIsNew = false;

                    // 表示開始
                    mCanvas.enabled = true;

                    // Old cells and scroll contents are dropped before rebuilding, which also
                    // keeps mCellList.Add below from meeting existing keys.
                    mCellList.Clear();
                    mScrollView.Clear();

                    mScrollView.gameObject.SetActive( true );
                    mScrollView.m_ScrollRect.enabled  = true;
                    mScrollView.m_Scrollbar.gameObject.SetActive(true);
                    // A normalized vertical position of 1.0 scrolls to the top.
                    mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;

                    SetMatList();

                    // 所持数等
                    mAe[(int)AE.BASE]["Count"].String = ( UserData.Materials.HOLDER_CNT + "/" + UserData.Materials.HOLDER_MAX );

                    // An empty list shows the "nothing" text and builds no cells. Otherwise new
                    // flags are marked read, the loader gauge is turned off, and every entry is
                    // built.
                    if( mMatList.Count <= 0 ) {
                        mAe[(int)AE.BASE]["Nothing"].String = OriginData.SysTexts["LIST_MATERIAL_NOTHING"];
                    }
                    else {
                        mAe[(int)AE.BASE]["Nothing"].String = string.Empty;

                        // もう表示しないので全部既読.
                        UserData.Materials.NewFlagRead();

                        BaseLoader.EnableGauge = false;
                        MakeSCContents(0, mMatList.Count);
                    }
                    mState = STATE.LIST;
                }
                break;
        }
    }

    /// <summary>
    /// Recursive, one call per entry from _index to _max-1, each on a fresh set of captured locals
    /// (idx, mat, ae, atlas). Even entries create a scroll content row and its line animation; odd
    /// entries create a cell animation that is attached into that row. Every entry also loads its
    /// icon atlas. SetUpCell is called from both callbacks and returns until both ae and atlas are
    /// set, so setup happens in whichever callback finishes last.
    /// </summary>
    void MakeSCContents( int _index, int _max ) {
        int  idx = _index;
        var  mat = mMatList[idx];

        AePlayer ae    = null; // Ae.
        Atlas    atlas = null; // Atlas.

        // 1つのScrollContentに2ラインの素材を表示する. 奇数は親、偶数は子.
        if( idx % CELL_NUM_PER_LINE == 0 ) {
            ScrollContent sc = mScrollView.AddContent( SCROLL_LINE_INTERVAL );

            // Ae.
            Loader.AePlayer.CreateAsync (
                "Ae/CommonListLine_MaterialCheckBox",
                "Atlas/CommonList",
                (ae_line) => {
                    ae = ae_line;
                    sc.m_Ae = ae;

                    // ローダから取得しているのでここでも書く.
                    mCellList.Add(idx, new MatCell(idx, ae, mAtlasList, mat.Material, mat.Count) );
                    SetUpCell( ae, atlas, mat );

                    // 先に偶数データが取れてた場合の処理. 描画の関係で偶数のほうが後から来ることが経験上ほとんどないのでチェック処理等省略.
                    for( int i = idx + 1; i < (idx + CELL_NUM_PER_LINE); ++i ) {
                        if( !mCellList.ContainsKey(i) ) {
                            continue;
                        }
                        sc.m_Ae["MaterialCheckList" + ( i % CELL_NUM_PER_LINE + 1 )] = new AeLayerAe( mCellList[i].Ae );
                    }
                }
            );
            // Atlas.
            Loader.Atlas.CreateAsync( OriginData.MaterialToIconPath(mat.Material.MID), (_icon)=>{
                atlas = _icon;
                SetUpCell( ae, atlas, mat );
            }, true, true);
        }
        else {
            Loader.AePlayer.CreateAsync (
                "Ae/CommonListCell_MaterialCheckBox",
                "Atlas/CommonList",
                (ae_cell) => {
                    ae = ae_cell;
                    // 先に親のコンテンツが生成されている場合はAeを設定する. 一般的にはリスト最下層に達しないと親のほうはまだ生成していないので無くていい処理だけど一通り書いた.
                    if( (idx / CELL_NUM_PER_LINE) < mScrollView.m_ScrollContents.Count ) {
                        if( mScrollView.m_ScrollContents[idx / CELL_NUM_PER_LINE].m_Ae != null ) {
                            mScrollView.m_ScrollContents[idx / CELL_NUM_PER_LINE].m_Ae["MaterialCheckList" + ( idx % CELL_NUM_PER_LINE + 1 )] = new AeLayerAe( ae );
                        }
                    }
                    mCellList.Add(idx, new MatCell(idx, ae, mAtlasList, mat.Material, mat.Count) );
                    SetUpCell( ae, atlas, mat );
                }
            );
            Loader.Atlas.CreateAsync( OriginData.MaterialToIconPath(mat.Material.MID), (_icon)=>{
                atlas = _icon;
                SetUpCell( ae, atlas, mat );
            }, true, true);
        }

        // Moves on to the next entry until _max - 1 has been handled.
        if( ( idx + 1 ) < _max ) {
            MakeSCContents( (idx + 1), _max );
        }
    }

    /// <summary>
    /// Does nothing until both the animation and the icon atlas have arrived. The cell is drawn
    /// from the shared list atlas, and the icon uses frame 0 of the material's own atlas.
    /// </summary>
    void SetUpCell( AePlayer _ae, Atlas _atlas, ListMaterial _mat ) {
        if( _ae == null ) {
            return;
        }
        if( _atlas == null ) {
            return;
        }

        CommonCellUtils.MatCheckCell_Setup( _mat.Material, _mat.Count, _ae, mAtlasList );

        _ae["Material_Icon"] = _atlas[0];

        _ae.Play();
    }

    // @Method: 描画開始.
    public void Play() {
        // Starts the base animation, then StartMakeSC chooses between a rebuild and a reshow.
        mAe[(int)AE.BASE].Play();

        StartMakeSC();
    }
    // @Method: 描画終了.
    public void Stop() {
        mState = STATE.LIST;

        for( int i = 0; i < (int)AE.Length; ++i ) {
            mAe[i].Stop();
        }

        // Also hides the canvas and stops scroll inertia.
        CloseSC();
    }
    // @Method: アイテム取得中断
    public void StopMaking() {
        // Pauses a busy loader and marks the list as needing a rebuild on the next Play.
        if(BaseLoader.IsBusy) {
            BaseLoader.Enable = false;
        }
        mIsNew = true;
    }
    // @Method: ロードタスクキャンセル.
    public void ClearLoadTask() {
        // Cancels icon atlas loads that have been requested but not finished, leaving loaded icons
        // cached.
        Loader.AePlayer.Clear();

        for( int i = 0; i < mMatList.Count; ++i ) {
            string path = OriginData.MaterialToIconPath( mMatList[i].Material.MID );
            var data = Loader.Atlas.FindData( path );
            if( data != null && data.IsLoaded == false ) {
                Loader.Atlas.Clear( path );
            }
        }
    }
    // @Method: スクロール有効化.
    public void SetScrollEnable( bool _enable ) {
        mScrollView.m_ScrollRect.enabled = _enable;
    }
    // @Method: 素材リスト取得.
    public void SetBaseList( List<HoldMaterial> _base ) {
        // A null argument is ignored. The new list takes effect at the next rebuild, not
        // immediately.
        if( _base != null ) {
            mBaseList = _base;
            mIsNew = true;
        }
    }
    /// <summary>
    /// Returns null, not an empty list, when there are no cells. It reads keys 0 to Count-1 through
    /// the indexer, so it expects a fully built list with no gaps.
    /// </summary>
    public List<MatCell> GetMatList() {
        List<MatCell> list = null;
        if( ( mCellList != null ) && ( mCellList.Count > 0 ) ) {
            list = new List<MatCell>();
            for( int i = 0; i < mCellList.Count; ++i ) {
                list.Add( mCellList[ i ] );
            }
        }
        return list;
    }
    public HoldMaterial[] GetMatArray() {
        HoldMaterial[] array = null;
        if( ( mCellList != null ) && ( mCellList.Count > 0 ) ) {
            array = new HoldMaterial[ mCellList.Count ];
            for( int i = 0; i < mCellList.Count; ++i ) {
                array[i] = mCellList[i].Material;
            }
        }
        return array;
    }
    // @Method: 素材リスト再構築.
    public void ResetList() {
        mIsNew = true;
    }
    // @Method: ボトムボタン表示設定.
    public void SetVisibleBottun( BUTTON _button, bool _visible ) {
        // Any value other than DECIDE, including CANCEL, toggles the cancel button.
        switch( _button ) {
            case BUTTON.DECIDE:
                mAe[(int)AE.BASE]["DecisionButton"].Visible   = _visible;
                mAe[(int)AE.BASE]["DecisionBtnFont"].Visible  = _visible;
                mAe[(int)AE.BASE]["DecisionBtnFrame1"].Visible = _visible;
                mAe[(int)AE.BASE]["DecisionBtnFrame2"].Visible = _visible;
                mAe[(int)AE.BASE]["DecisionBtnFrame3"].Visible = _visible;
                break;

            default:
                mAe[(int)AE.BASE]["AllCancelButton"].Visible = _visible;
                break;
        }
    }
    // @Method: メッセージ表示設定.
    public void SetHintText( string _text = null ) {
        // Null or empty text hides the whole hint frame; any other text shows it.
        if( string.IsNullOrEmpty( _text ) == true ) {
            mAe[(int)AE.BASE]["HintFrame1"].Visible = false;
            mAe[(int)AE.BASE]["HintFrame2"].Visible = false;
            mAe[(int)AE.BASE]["HintFrame3"].Visible = false;
            mAe[(int)AE.BASE]["HintText"].Visible   = false;
            mAe[(int)AE.BASE]["HintText"].String    = string.Empty;
        }
        else {
            mAe[(int)AE.BASE]["HintFrame1"].Visible = true;
            mAe[(int)AE.BASE]["HintFrame2"].Visible = true;
            mAe[(int)AE.BASE]["HintFrame3"].Visible = true;
            mAe[(int)AE.BASE]["HintText"].Visible   = true;
            mAe[(int)AE.BASE]["HintText"].String    = _text;
        }
    }
    // @Method: 選択個数表示設定.
    public void SetSelectNumText( int _num = -1, int _max = -1 ) {
        // A negative argument hides the count. When _num >= _max (for example 3/3) the text goes
        // to SelectNum2; otherwise (for example 1/3) it goes to SelectNum1. The frame shows in
        // both cases.
        if( ( _num < 0 ) || ( _max < 0 ) ) {
            mAe[(int)AE.BASE]["SelectNum1"].Visible = false;
            mAe[(int)AE.BASE]["SelectNum2"].Visible = false;
            mAe[(int)AE.BASE]["StaSelectFrame"].Visible = false;
            mAe[(int)AE.BASE]["SelectNum1"].String = string.Empty;
            mAe[(int)AE.BASE]["SelectNum2"].String = string.Empty;
        }
        else if( _num >= _max) {
            mAe[(int)AE.BASE]["SelectNum1"].Visible = false;
            mAe[(int)AE.BASE]["SelectNum2"].Visible = true;
            mAe[(int)AE.BASE]["StaSelectFrame"].Visible = true;
            mAe[(int)AE.BASE]["SelectNum1"].String = string.Empty;
            mAe[(int)AE.BASE]["SelectNum2"].String = _num + "/" + _max;
        }
        else {
            mAe[(int)AE.BASE]["SelectNum1"].Visible = true;
            mAe[(int)AE.BASE]["SelectNum2"].Visible = false;
            mAe[(int)AE.BASE]["StaSelectFrame"].Visible = true;
            mAe[(int)AE.BASE]["SelectNum1"].String = _num + "/" + _max;
            mAe[(int)AE.BASE]["SelectNum2"].String = string.Empty;
        }
    }
    // @Method: タップ判定取得.
    public bool TapDecide() {
        return mTapButton[(int)BUTTON.DECIDE];
    }
    public bool TapCancel() {
        return mTapButton[(int)BUTTON.CANCEL];
    }
    public MatCell TapMat() {
        return mTapMat;
    }
    public MatCell PushMat() {
        return mPushMat;
    }

    // @Method: SC停止.
    void CloseSC() {
        mScrollView.m_Scrollbar.gameObject.SetActive(false);
        mScrollView.Stop();

        mCanvas.enabled = false;
        // Zeroing velocity stops leftover scroll inertia while hidden.
        mScrollView.m_ScrollRect.velocity = Vector2.zero;
    }
    // @Method: SC起動.
    void StartMakeSC() {
        // A rebuild pauses a busy loader, hides the list and leaves the work to WAIT_LOADER in
        // Main.
        if( mIsNew == true ) {
            if(BaseLoader.IsBusy) {
                BaseLoader.Enable = false;
            }
            mState = STATE.WAIT_LOADER;

            mScrollView.Stop();
            mCanvas.enabled = false;
        }
        else {
            // The if is the loop body. The first entry without a complete cell sets mIsNew and
            // re-enters once, taking the rebuild branch.
            for( int i=0; i<mMatList.Count; i++ )
            if(
                !mCellList.ContainsKey(i) ||
                mCellList[i] == null ||
                mCellList[i].Ae == null ||
                mCellList[i].Atlas == null ||
                mCellList[i].Material == null
            )
            { mIsNew = true; StartMakeSC(); return; }

            mCanvas.enabled = true;
            mScrollView.m_ScrollRect.enabled  = true;
            mScrollView.m_Scrollbar.gameObject.SetActive(true);
            mScrollView.Play();
        }
    }

    // @Method: 素材リスト作成.
    void SetMatList() {
        // Splits each stack into entries of at most 99. For example, a count of 250 gives (249 /
        // 99) + 1 = 3 entries: 99, 99 and 52. A count of 99 gives 1 entry.
        mMatList.Clear();

        foreach( var m in mBaseList ) {
            if( m.Count <= 0 ) {
                continue;
            }

            int count = m.Count;
            ListMaterial[] cell = new ListMaterial[(( count - 1 )/ 99 ) + 1];
            for( int j = 0; j < cell.Length; ++j ) {
                if( count <= 0 ) {
                    break;
                }
                cell[j].Material = m;
                // カウントが99以上であれば分割する.
                cell[j].Count    = ( count > 99 ? 99 : count );
                count           -= 99;

                mMatList.Add( cell[j] );
            }
        }

        // Sorts by SortId ascending. Equal SortIds put larger counts first, so full stacks of 99
        // come before the remainder.
        mMatList.Sort( new Comparison<ListMaterial>( (a, b) => ( OriginData.Materials[a.Material.MID].SortId == OriginData.Materials[b.Material.MID].SortId ? b.Count - a.Count : OriginData.Materials[a.Material.MID].SortId - OriginData.Materials[b.Material.MID].SortId ) ) );
    }
};
