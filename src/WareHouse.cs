/*
 * Shows the player's stock on a warehouse screen with three tabs (materials, items, foods) as a
 * scrolling grid of icon cells. ResourceLoad builds an overlay Canvas with a ScrollView and starts
 * loading the background and tab animations; DispStart binds them and selects the material tab.
 * Selecting a tab only sets the category and returns UpdateMain to WAIT_LOADER. That state waits
 * for the loader, rebuilds the list through a ContentAction for the category, and fills the scroll
 * view with cells that MakeSCContents loads asynchronously. Tapping a cell opens a DropStatus
 * popup, loaded on first use; the return button either closes the popup or leaves the room.
 */
using System.Collections.Generic;

public class WareHouse : BaseRoom
{
    /// <summary>
    /// Indexes into mAe, with Length sizing the array.
    /// </summary>
    private enum AE
    {
        BASE,	// 背景
        TAB01,	// 素材タブ
        TAB02,	// アイテムタブ
        TAB03,	// 食料タブ

        Length
    }

    /// <summary>
    /// Values double as mCategory, and the number is passed unchanged as DropStatus.TYPE when the
    /// popup opens.
    /// </summary>
    private enum CATEGORY
    {
        MATERIAL,
        ITEM,
        FOOD,

        Length
    }

    /// <summary>
    /// WAIT_LOADER rebuilds the list once the loader is idle, LIST handles taps, LOAD_DROP_STATUS
    /// waits for the first popup load, and DROP_STATUS runs the popup.
    /// </summary>
    private enum STATE
    {
        WAIT_LOADER,
        LIST,
        LOAD_DROP_STATUS,
        DROP_STATUS,

        Length
    }

    private const int SCROLL_LINE_INTERVAL = 135;       // ScrollView の1ライン幅
    private const int CELL_NUM_PER_LINE = 10;           // ScrollView の outer 外内の1ラインで表示するセルの数

    private UnityEngine.Canvas mCanvas = null;          // スクロールビューを描画するためのCanvas

    private STATE mState = STATE.WAIT_LOADER;
    /// <summary>
    /// Holds a CATEGORY value as an int; DispStart sets it to -1 so that its first Tab call is not
    /// skipped.
    /// </summary>
    private int mCategory = (int)CATEGORY.MATERIAL;     // カテゴリ

    private bool mTapReturn = false;	                // 戻るボタンを押したか

    private DropStatus mDropStatus = null;              // ドロップステータスののポップアップ
    private string mTapID = null;                       // ポップアップで表示するデータのID（ポップアップから戻ってきたら一瞬nullになる）

    private ScrollView mScrollView = null;              // スクロールビュー

    /// <summary>
    /// Maps a cell index to its loaded animation. Entries are added in load-callback order, so some
    /// indices can be missing while loads are pending.
    /// </summary>
    private Dictionary<int, Garrimex.AePlayer> mCellList = null;      // セルの登録

    /// <summary>
    /// アイコンに表示する素材等の情報抽象クラス
    /// </summary>
    private abstract class ContentAction
    {
        /// <summary>
        /// Factory used in WAIT_LOADER. Each call builds a fresh snapshot of the player's holdings
        /// for that category, so the shown counts change only when the list is rebuilt.
        /// </summary>
        public static readonly Dictionary<CATEGORY, System.Func<ContentAction>> Create = new Dictionary<CATEGORY, System.Func<ContentAction>>()
		{
            { CATEGORY.MATERIAL, () => { return new ContentAction_MATERIAL(); } },
            { CATEGORY.ITEM, () => { return new ContentAction_ITEM(); } },
            { CATEGORY.FOOD, () => { return new ContentAction_FOOD(); } },
		};

        public abstract int GetContentSize();               // アイコンの表示数取得
        public abstract string GetContentMaxSizeText();     // アイコンの表示数の上限値取得
        public abstract string GetID(int _idx);             // アイコンのIDを返す
        public abstract string GetAtlas(int _idx);          // アイコンのパスを返す
        public abstract int GetNumSize(int _idx);           // アイコンに表示する数
        public abstract RANK GetRank(int _idx);             // アイコンの背景を変更するRANK
        public abstract bool GetNewFlag(int _idx);          // NEWフラグ取得
        public abstract void ReadNewFlag();                 // NEWフラグを既読にする
    }

    #region ContentAction Method

    /// <summary>
    /// 素材等の情報（ソート等済み、持ち数で分割済み）
    /// </summary>
    private class ContentAction_MATERIAL : ContentAction
    {
        /// <summary>
        /// One displayed stack: the material plus how many of it this icon shows.
        /// </summary>
        public struct ListMaterial
        {
            public HoldMaterial Material;
            public int Count;
        }

        private List<ListMaterial> mMatList = new List<ListMaterial>();     // アイコンのリスト

        public ContentAction_MATERIAL()
        {
            // リストにデータを入れる
            foreach (HoldMaterial hold_material in UserData.Materials.Values)
            {
                // 素材データがなければ追加しない
                if (hold_material == null || hold_material.Count <= 0)
                {
                    continue;
                }

                // 素材の localCount 分リストに追加する
                int div_count = hold_material.Count;
                // Each held material is split into stacks of at most 99. The array has Count / 99
                // + 1 slots, one more than needed when Count is a multiple of 99, and the loop
                // stops once nothing is left. For example, 250 gives 99, 99, 52, while 198 gives
                // 99, 99 and leaves the third slot unused.
                var mat_list = new ListMaterial[div_count / 99 + 1];

                for (int n = 0; n < mat_list.Length; n++)
                {
                    if (div_count <= 0)
                    {
                        break;
                    }

                    mat_list[n].Material = hold_material;
                    mat_list[n].Count = div_count > 99 ? 99 : div_count;

                    div_count -= 99;

                    mMatList.Add(mat_list[n]);
                }
            }

            // リストを並び替え
            mMatList.Sort((a, b) =>
            {
                // sort_id が同じなら、持ち数の多いものを先にする
                if (OriginData.Materials[a.Material.MID].SortId == OriginData.Materials[b.Material.MID].SortId)
                {
                    // Stacks with equal SortId put the larger count first, so full 99-stacks come
                    // before a remainder; otherwise the lower SortId comes first. Both orders use
                    // plain int subtraction.
                    return b.Count - a.Count;
                }

                // sort_id の小さい順に並び替え
                return OriginData.Materials[a.Material.MID].SortId - OriginData.Materials[b.Material.MID].SortId;
            });
        }

        public override int GetContentSize()
        {
            return mMatList.Count;
        }

        public override string GetContentMaxSizeText()
        {
            // Counts stacks, not units, against the holder limit; 250 of one material adds 3 to
            // the left-hand number.
            return mMatList.Count + "/" + UserData.Root.MaterialHolderMax;
        }

        public override string GetID(int _idx)
        {
            // All getters index the sorted stack list, so several indices can return the same MID.
            return mMatList[_idx].Material.MID;
        }

        public override string GetAtlas(int _idx)
        {
            return OriginData.MaterialToIconPath(mMatList[_idx].Material.MID);
        }

        public override int GetNumSize(int _idx)
        {
            return mMatList[_idx].Count;
        }

        public override RANK GetRank(int _idx)
        {
            return OriginData.Materials[mMatList[_idx].Material.MID].Rank;
        }

        public override bool GetNewFlag(int _idx)
        {
            return mMatList[_idx].Material.IsNew;
        }

        public override void ReadNewFlag()
        {
            UserData.Materials.NewFlagRead();
        }
    }

    /// <summary>
    /// アイテムの情報
    /// </summary>
    private class ContentAction_ITEM : ContentAction
    {
        public struct ListItem
        {
            public HoldItem Item;
            public int Count;
        }

        private List<HoldItem> mItemList = new List<HoldItem>();  // アイテムのリスト

        public ContentAction_ITEM()
        {
            // リストにデータを入れる
            foreach (HoldItem hi in UserData.Items.List.Values)
            {
                // Entries with no count are skipped. Unlike materials, each held item is a single
                // icon, and its number comes from DispCount rather than Count.
                if (hi == null || hi.Count <= 0)
                {
                    continue;
                }

                mItemList.Add(hi);
            }
        }

        public override int GetContentSize()
        {
            return mItemList.Count;
        }

        public override string GetContentMaxSizeText()
        {
            // Items and foods show only their entry count, with no upper limit.
            return mItemList.Count.ToString();
        }

        public override string GetID(int _idx)
        {
            return mItemList[_idx].IID;
        }

        public override string GetAtlas(int _idx)
        {
            return OriginData.ItemToIconPath(mItemList[_idx].IID);
        }

        public override int GetNumSize(int _idx)
        {
            return mItemList[_idx].DispCount;
        }

        public override RANK GetRank(int _idx)
        {
            // Items always use RANK.NONE for the icon background.
            return RANK.NONE;
        }

        public override bool GetNewFlag(int _idx)
        {
            return mItemList[_idx].IsNew;
        }

        public override void ReadNewFlag()
        {
            UserData.Items.NewFlagRead();
        }
    }

    /// <summary>
    /// 食料の情報
    /// </summary>
    private class ContentAction_FOOD : ContentAction
    {
        private List<HoldFood> mFoodList = new List<HoldFood>();    // 食料のリスト

        public ContentAction_FOOD()
        {
            // リストにデータを入れる
            foreach (HoldFood hf in UserData.Foods.List.Values)
            {
                // Filtered the same way as items; the rank comes from the origin food data
                // instead.
                if (hf == null || hf.Count <= 0)
                {
                    continue;
                }

                mFoodList.Add(hf);
            }
        }

        public override int GetContentSize()
        {
            return mFoodList.Count;
        }

        public override string GetContentMaxSizeText()
        {
            return mFoodList.Count.ToString();
        }

        public override string GetID(int _idx)
        {
            return mFoodList[_idx].FID;
        }

        public override string GetAtlas(int _idx)
        {
            return OriginData.FoodsToPath(mFoodList[_idx].FID);
        }

        public override int GetNumSize(int _idx)
        {
            return mFoodList[_idx].DispCount;
        }

        public override RANK GetRank(int _idx)
        {
            return OriginData.Foods[mFoodList[_idx].FID].Rank;
        }

        public override bool GetNewFlag(int _idx)
        {
            return mFoodList[_idx].IsNew;
        }

        public override void ReadNewFlag()
        {
            UserData.Foods.NewFlagRead();
        }
    }
    #endregion

    private ContentAction mContentAction = null;        // ContentAction指定用

    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    /// <summary>
    /// アセットロード
    /// </summary>
    public override void ResourceLoad()
    {
        ///////////////////////
        // 描画を管理する Canvas
        ///////////////////////

        UnityEngine.GameObject obj = new UnityEngine.GameObject();
        obj.name = "Canvas_CommonListGirl";

        // The overlay Canvas is scaled against a 1920x1080 reference, matching width or height,
        // and hosts the ScrollView.
        mCanvas = obj.AddComponent<UnityEngine.Canvas>();
        mCanvas.renderMode = UnityEngine.RenderMode.ScreenSpaceOverlay;
        mCanvas.pixelPerfect = false;

        UnityEngine.UI.CanvasScaler cs = obj.AddComponent<UnityEngine.UI.CanvasScaler>();
        cs.uiScaleMode = UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize;
        cs.referenceResolution = new UnityEngine.Vector2(1920, 1080);
        cs.screenMatchMode = UnityEngine.UI.CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
        cs.referencePixelsPerUnit = 100;

        UnityEngine.UI.GraphicRaycaster gr = obj.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        gr.ignoreReversedGraphics = true;
        gr.blockingObjects = UnityEngine.UI.GraphicRaycaster.BlockingObjects.None;


        // スクロールビュープレハブ
        {
            // The prefab is parented to the Canvas and its ScrollView component is kept for all
            // later list work.
            UnityEngine.GameObject scroll = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PkgPrefab/ScrollView/ScrollView"));
            scroll.name = "ScrollView";
            Garrimex.UnityEx.SetParent(scroll, obj);
            scroll.transform.localPosition = UnityEngine.Vector3.zero;
            mScrollView = scroll.GetComponent<ScrollView>();
        }


        ////////////////////
        // aeファイルのロード
        ////////////////////

        mAe = new Garrimex.AePlayer[(int)AE.Length];

        // 倉庫
        Loader.AePlayer.CreateAsync("Ae/Factory/Warehouse", "Atlas/Factory/Warehouse", (ae) =>
        {
            // All four animations load asynchronously and land in mAe through these callbacks.
            // DispStart indexes them without null checks, so the loads must have finished before
            // it runs.
            mAe[(int)AE.BASE] = ae;
        });

        // タブ
        Loader.AePlayer.CreateAsync("Ae/Factory/WarehouseTab01", "Atlas/Factory/Warehouse", (ae) =>
        {
            mAe[(int)AE.TAB01] = ae;
        });
        Loader.AePlayer.CreateAsync("Ae/Factory/WarehouseTab02", "Atlas/Factory/Warehouse", (ae) =>
        {
            mAe[(int)AE.TAB02] = ae;
        });
        Loader.AePlayer.CreateAsync("Ae/Factory/WarehouseTab03", "Atlas/Factory/Warehouse", (ae) =>
        {
            mAe[(int)AE.TAB03] = ae;
        });

        // コンテンツ格納用ディクショナリ
        mCellList = new Dictionary<int, Garrimex.AePlayer>();
    }

    /// <summary>
    /// アセットデリート
    /// </summary>
    public override void ResourceDelete()
    {
        // アセット解放
        if (mAe != null)
        {
            // Deletes each loaded animation. mAe and mCellList are then nulled, so ResourceLoad
            // must run again before the next DispStart.
            for (int n = 0; n < mAe.Length; n++)
            {
                if (mAe[n] != null)
                {
                    mAe[n].Delete();
                    mAe[n] = null;
                }
            }
            mAe = null;
        }

        // ディクショナリ
        if (mCellList != null)
        {
            mCellList.Clear();
            mCellList = null;
        }

        // Canvas と子オブジェクト
        if (mCanvas != null)
        {
            // Destroying the Canvas GameObject also removes the ScrollView and its contents, which
            // are parented under it.
            UnityEngine.Object.Destroy(mCanvas.gameObject);
            mCanvas = null;
        }

        if (mDropStatus != null)
        {
            mDropStatus.Delete();
            mDropStatus = null;
        }

        mContentAction = null;
        mScrollView = null;

        // Loader caches are cleared last, after every object that used them has been released.
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
    }

    /// <summary>
    /// 待機開始時
    /// </summary>
    public override void DispStart()
    {
        SetActive(true);

        // システムメニュー
        MainMenu.TEvParam("FactoryButton", "Factory", 0, true, true, true);

        MainMenu.TEvParam("ReturnButton", true, true, true);

        // メモリ整理
        Loader.AeBinary.Clear(true);
        Loader.AePlayer.Clear();

        // ベースの表示開始
        mAe[(int)AE.BASE].Play();

        // The base animation's layers are bound to the ScrollView's rect and scrollbar so they are
        // placed at the animation's positions. "Nothing" gets its text here and its visibility in
        // WAIT_LOADER.
        mAe[(int)AE.BASE]["WhIconListPos"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
        mAe[(int)AE.BASE]["Scroll"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
        mAe[(int)AE.BASE]["Nothing"].String = OriginData.SysTexts["WAREHOUSE_NOTHING"];

        mAe[(int)AE.TAB01].Play();
        mAe[(int)AE.BASE]["WhTabPos"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB01]);

        // メモリ整理
        Loader.AeBinary.Clear(true);
        Loader.AePlayer.Clear();

        // カテゴリ
        mCategory = -1;
        // mCategory was just set to -1 so that Tab does not return early. Tab then plays tab 1
        // again and moves to WAIT_LOADER, which builds the material list.
        Tab((int)CATEGORY.MATERIAL);

        // ローダー待機状態
        mState = STATE.WAIT_LOADER;
    }

    /// <summary>
    /// 待機終了時
    /// </summary>
    public override void DispEnd()
    {
        // Stops every animation and hides the popup and scroll view; mDropStatus itself is kept,
        // so a later display reuses it.
        SetActive(false);

        MainMenu.TEvParam("ReturnButton", false, false, false);

        for (int n = 0; n < mAe.Length; n++)
        {
            mAe[n].Stop();
        }

        if (mDropStatus != null)
        {
            mDropStatus.DispOff();
        }

        // OFF
        mScrollView.m_Scrollbar.gameObject.SetActive(false);
        mScrollView.Stop();
        mCanvas.enabled = false;
    }

    /// <summary>
    /// 描画
    /// </summary>
    public void Disp()
    {
        if (gameObject.activeSelf)
        {
            // Only the base animation is drawn here; the active tab is drawn through the WhTabPos
            // layer bound to it.
            mAe[(int)AE.BASE].Disp();
            if (mDropStatus != null)
            {
                mDropStatus.Disp();
            }
        }
    }

    /// <summary>
    /// 更新中処理
    /// </summary>
    protected override void UpdateMain()
    {
        // Runs only while IsActive, and Disp is called after the state step on each update.
        if (IsActive)
        {
            switch (mState)
            {
                // ローダー待機
                case STATE.WAIT_LOADER:
                    // The list is rebuilt only once the shared loader is idle. Before that, the
                    // previous list's atlases that are registered but not yet loaded are cleared,
                    // so a tab switch drops icon loads still pending from the last tab.
                    if (!BaseLoader.IsBusy)
                    {
                        ///////////////////
                        // 不要メモリの消去
                        ///////////////////

                        // AePlayer
                        Loader.AePlayer.Clear();

                        // AeBinary
                        Loader.AeBinary.Clear(true);

                        // Atlas
                        if (mContentAction != null)
                        {
                            for (int n = 0; n < mContentAction.GetContentSize(); n++)
                            {
                                string path = mContentAction.GetAtlas(n);
                                Loader.Atlas atlas = Loader.Atlas.FindData(path);
                                if (atlas != null && !atlas.IsLoaded)
                                {
                                    Loader.Atlas.Clear(path);
                                }
                            }
                        }


                        ////////
                        // 再設定
                        ////////

                        // Canvas ON
                        mCanvas.enabled = true;

                        // リスト
                        mCellList.Clear();

                        // ScrollView 初期化
                        mScrollView.DeleteAllContent();
                        // Old lines are removed and the view is reset to the top before new
                        // content is added.
                        mScrollView.m_Scrollbar.value = 1;

                        // Scrollbar ON
                        mScrollView.m_ScrollRect.enabled = true;
                        mScrollView.m_Scrollbar.gameObject.SetActive(true);
                        // ScrollView がとり敢えず一番上になるようにする
                        mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;

                        // otr 内容作成
                        mContentAction = ContentAction.Create[(CATEGORY)mCategory].Invoke();
                        // The content snapshot is taken on every rebuild, so a tab switch or
                        // DispStart always shows the current holdings.
                        mAe[(int)AE.BASE]["Count"].String = mContentAction.GetContentMaxSizeText();

                        // コンテンツが0なら
                        if (mContentAction.GetContentSize() <= 0)
                        {
                            // With no content, only the Nothing text is shown and no cells are
                            // created.
                            mAe[(int)AE.BASE]["Nothing"].Visible = true;
                        }
                        else
                        {
                            mAe[(int)AE.BASE]["Nothing"].Visible = false;

                            // Flags are marked read before the cells are made; each cell reads
                            // GetNewFlag later, in SetUpCell, once its animation and icon have
                            // both loaded.
                            mContentAction.ReadNewFlag();

                            BaseLoader.EnableGauge = false;
                            // MakeSCContents queues every cell load at once with the loader gauge
                            // disabled. The loads complete while the state is already LIST.
                            MakeSCContents(0, mContentAction.GetContentSize());
                        }

                        mState = STATE.LIST;
                    }
                    break;

                // 待機
                case STATE.LIST:

                    // 戻る
                    if (mTapReturn)
                    {
                        // Return while in the list sets ChangeRoom to 0 and clears IsActive, which
                        // stops further work in UpdateMain.
                        mTapReturn = false;

                        ChangeRoom = 0;
                        IsActive = false;
                    }

                    // タブ
                    else if (mAe[(int)AE.TAB02]["TubMaterialOff"].Tap || mAe[(int)AE.TAB03]["TubMaterialOff"].Tap)
                    {
                        // Each tab animation holds off-buttons for the other two tabs, so the
                        // material tab is reached from tab 2 or tab 3.
                        TouchEffect.Se = "Se/sysse0002";    //「ぴこっ（決定音）」

                        Tab((int)CATEGORY.MATERIAL);
                    }
                    else if (mAe[(int)AE.TAB01]["TubItemOff"].Tap || mAe[(int)AE.TAB03]["TubItemOff"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";    //「ぴこっ（決定音）」

                        Tab((int)CATEGORY.ITEM);
                    }
                    else if (mAe[(int)AE.TAB01]["TubFoodOff"].Tap || mAe[(int)AE.TAB02]["TubFoodOff"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";    //「ぴこっ（決定音）」

                        Tab((int)CATEGORY.FOOD);
                    }
                    // アイコンタップ判定
                    else if (mAe[(int)AE.BASE]["WhIconListPos"].Tap)
                    {
                        for (int n = 0; n < mCellList.Count; n++)
                        {
                            // タップ対象のアイコンの親は表示されているときだけ判定する
                            if (mScrollView.m_ScrollContents[n / CELL_NUM_PER_LINE].IsDisp)
                            {
                                if (mCellList[n]["Tap"].Tap)
                                {
                                    TouchEffect.Se = "Se/sysse0008";    //「きゅぴっ（ポジティブ音）」

                                    // The tapped ID is stored because, on first use, the popup is
                                    // shown only after LOAD_DROP_STATUS finishes loading it.
                                    mTapID = mContentAction.GetID(n);

                                    // Later taps reuse the loaded popup and open it immediately,
                                    // while the first tap creates it and waits in
                                    // LOAD_DROP_STATUS.
                                    if (mDropStatus != null)
                                    {
                                        // 2回目以降のドロップステータス表示（初回のローディングせずにすぐ表示）
                                        mState = STATE.DROP_STATUS;

                                        // 待機アニメを止める
                                        mAe[(int)AE.BASE].Stop();

                                        CloseSC();
                                        mDropStatus.DispOn((DropStatus.TYPE)mCategory, mTapID);
                                    }
                                    else
                                    {
                                        // 一回目のドロップステータス表示のローディング
                                        mDropStatus = new DropStatus();
                                        mDropStatus.Load();

                                        mState = STATE.LOAD_DROP_STATUS;
                                    }
                                }
                            }
                        }
                    }

                    break;

                // ドロップステータスのロード
                case STATE.LOAD_DROP_STATUS:

                    // Once loaded, the popup is initialised a single time, shown for the stored ID
                    // and category, and given a handler that switches the factory scene to Sortie.
                    // The base animation and scroll view are paused while it is open.
                    if (mDropStatus.IsLoadComplete)
                    {
                        mState = STATE.DROP_STATUS;

                        // 待機アニメを止める
                        mAe[(int)AE.BASE].Stop();

                        CloseSC();

                        mDropStatus.Init();
                        mDropStatus.DispOn((DropStatus.TYPE)mCategory, mTapID);

                        mDropStatus.OnChangeToSortie = () => { Factory.Instance.ChangeScene("Sortie", true); };
                    }

                    break;

                // ドロップステータスの表示中
                case STATE.DROP_STATUS:
                    // The popup is run on each update while open. Return closes it, restarts the
                    // base animation and restores the scroll view through OpenSC.
                    mDropStatus.Main();

                    // 戻る
                    if (mTapReturn)
                    {
                        mTapReturn = false;

                        mDropStatus.DispOff();
                        mState = STATE.LIST;

                        // 待機アニメを動かす
                        mAe[(int)AE.BASE].Play();

                        OpenSC();
                    }
                    break;
            }

            Disp();
        }
    }

    /// <summary>
    /// 開始時処理
    /// </summary>
    public override void UpdateStart()
    {
        IsActive = true;
        ChangeRoom = -1;
    }

    /// <summary>
    /// 終了時処理
    /// </summary>
    public override void UpdateEnd()
    {
        // クリア
        if (mScrollView != null)
        {
            // Hides and empties the scroll view; mCellList and the loaded resources stay until
            // ResourceDelete or the next rebuild.
            mScrollView.gameObject.SetActive(false);
            mScrollView.Stop();
            mScrollView.DeleteAllContent();
            mScrollView.m_Scrollbar.value = 1;
        }

        IsActive = false;
        ChangeRoom = -1;
    }

    public override void ReturnEnd()
    {
        // Only UpdateMain consumes this flag, in LIST or DROP_STATUS; in any other state it stays
        // set until one of those runs.
        mTapReturn = true;
    }

    /// <summary>
    /// タブ切り替え
    /// </summary>
    /// <param name="tab"></param>
    private void Tab(int tab)
    {
        // A tap on the current tab does nothing. Otherwise the chosen tab animation is played and
        // bound to WhTabPos, and any value other than MATERIAL or ITEM selects FOOD.
        if (mCategory == tab)
        {
            return;
        }

        if (tab == (int)CATEGORY.MATERIAL)
        {
            mCategory = (int)CATEGORY.MATERIAL;

            mAe[(int)AE.TAB01].Play();
            mAe[(int)AE.BASE]["WhTabPos"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB01]);
        }
        else if (tab == (int)CATEGORY.ITEM)
        {
            mCategory = (int)CATEGORY.ITEM;

            mAe[(int)AE.TAB02].Play();
            mAe[(int)AE.BASE]["WhTabPos"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB02]);
        }
        else
        {
            mCategory = (int)CATEGORY.FOOD;

            mAe[(int)AE.TAB03].Play();
            mAe[(int)AE.BASE]["WhTabPos"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB03]);
        }

        if (BaseLoader.IsBusy)
        {
            // FadeOut（黒）が終わってからアイコンを読み込みたい
            BaseLoader.Enable = false;
        }
        // The list is not rebuilt here: WAIT_LOADER does that once the loader is idle, and until
        // then the scroll view is stopped and the Canvas hidden.
        mState = STATE.WAIT_LOADER;
        mScrollView.Stop();
        mCanvas.enabled = false;
    }

    /// <summary>
    /// スクロールビュー表示OFF等
    /// </summary>
    private void CloseSC()
    {
        // OFF
        mScrollView.m_Scrollbar.gameObject.SetActive(false);
        mScrollView.Stop();
        mCanvas.enabled = false;
        // Zeroing the ScrollRect velocity drops any scroll still in motion, so the list is still
        // when OpenSC shows it again.
        mScrollView.m_ScrollRect.velocity = UnityEngine.Vector2.zero;
    }

    /// <summary>
    /// スクロールビュー表示ON等
    /// </summary>
    private void OpenSC()
    {
        // ON
        mCanvas.enabled = true;
        // Reverses CloseSC and leaves the velocity at the zero that CloseSC set.
        mScrollView.m_ScrollRect.enabled = true;
        mScrollView.m_Scrollbar.gameObject.SetActive(true);
        mScrollView.Play();
    }

    /// <summary>
    /// スクロールビューの中身を作る
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="_max"></param>
    private void MakeSCContents(int _index, int _max)
    {
        // cell and icon are captured by both callbacks of this call. Whichever load finishes
        // second sees both set, so its SetUpCell completes the cell, while the earlier callback's
        // SetUpCell does nothing.
        Garrimex.AePlayer cell = null;
        Garrimex.Atlas icon = null;

        // Indices 0, 10, 20 and so on start a new line. A ScrollContent of height
        // SCROLL_LINE_INTERVAL is added immediately, in index order, and its WarehouseCell
        // animation serves as both the line's animation and cell _index.
        if (_index % CELL_NUM_PER_LINE == 0)
        {
            // offset領域
            ScrollContent sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);

            // セルがまだ用意されてないなら、先にローディングする
            Loader.AePlayer.CreateAsync("Ae/Factory/WarehouseCell", "Atlas/Factory/Warehouse", (ae_line) =>
            {
                cell = ae_line;
                sc.m_Ae = cell;
                mCellList.Add(_index, cell);

                // セルの画面内配置
                SetUpCell(cell, icon, _index);

                // このラインのデータ持たせる
                for (int n = _index + 1; n < _index + CELL_NUM_PER_LINE; n++)
                {
                    if (mCellList.ContainsKey(n))
                    {
                        sc.m_Ae["WhCell" + ((n % CELL_NUM_PER_LINE) + 1)] = new Garrimex.AeLayerAe(mCellList[n]);
                    }
                }
            });

            // アイコンの描画
            Loader.Atlas.CreateAsync(mContentAction.GetAtlas(_index), (ic) =>
            {
                icon = ic;
                SetUpCell(cell, icon, _index);
            });
        }
        else
        {
            // コンテンツ用の配置用アニメを読み込む
            Loader.AePlayer.CreateAsync("Ae/Factory/WarehouseIcon", "Atlas/Factory/Warehouse", (ae_cell) =>
            {
                cell = ae_cell;

                // 既にラインがあるならつっこむ
                if (_index / CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[_index / CELL_NUM_PER_LINE].m_Ae != null)
                {
                    // A cell that loads after its line animation attaches itself. If the line
                    // animation is not there yet, the loop in the line callback attaches the cell
                    // later, so either order fills the slot.
                    mScrollView.m_ScrollContents[_index / CELL_NUM_PER_LINE].m_Ae["WhCell" + ((_index % CELL_NUM_PER_LINE) + 1)] = new Garrimex.AeLayerAe(cell);
                }
                mCellList.Add(_index, cell);

                SetUpCell(cell, icon, _index);
            });

            // アイコンの描画
            Loader.Atlas.CreateAsync(mContentAction.GetAtlas(_index), (ic) =>
            {
                icon = ic;
                SetUpCell(cell, icon, _index);
            });
        }

        // Recurses once per index up to _max, so every load is queued in a single call and the
        // recursion depth equals the content size.
        if ((_index + 1) < _max)
        {
            MakeSCContents((_index + 1), _max);
        }
    }

    /// <summary>
    /// セルの中身のセット
    /// </summary>
    /// <param name="_ae">【一時的な変数】セルのae</param>
    /// <param name="_atlas">【一時的な変数】テクスチャ</param>
    /// <param name="_index">セルのindex</param>
    private void SetUpCell(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, int _index)
    {
        // Runs only when both the cell animation and its icon atlas have arrived. It fills the
        // count text, the NEW mark and the icon, then starts the cell animation.
        if (_ae != null && _atlas != null)
        {
            _ae["WhIconNum"].String = mContentAction.GetNumSize(_index).ToString();

            _ae["NewMark"].Visible = mContentAction.GetNewFlag(_index);

            _ae["WhIconPos"] = _atlas[0];
            _ae.Play();
        }
    }

}
