/*
 * Builds and runs a scrollable, sortable list of arms recipes on its own screen-space canvas and
 * camera. The constructor starts five asynchronous loads whose callbacks set flags in
 * mRecourceLoad, and IsLoadComplete turns true only once all five are in; Init reads those loaded
 * players and atlases, so it must come after that. Main first clears the tap results, then acts on
 * the current STATE: LIST reads taps, SORT edits pending sort and filter values, and WAIT_LOADER
 * waits for BaseLoader to go idle, commits the pending values, filters and sorts mBaseList into
 * mAIDList and builds the cells. Callers read TapDecide, TapCancel, TapRecipe and LongTapArms
 * between calls to Main.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Garrimex;
using Dalrenex;

/// <summary>
/// Holds no Unity component itself; the owner drives it through Main, Disp, Play and Stop, and must
/// call Destroy to release the canvas, the players and the two shared atlases.
/// </summary>
public class CommonListArmsRecipe
{
	/// <summary>
	/// Indexes mTapButton and selects the button group that SetVisibleBottun changes; Length sizes
	/// the array.
	/// </summary>
	public enum BUTTON
	{
		DECIDE,
		CANCEL,
		Length,
	}

	/// <summary>
	/// Slots of mAe: the list base, the button that opens sorting, and the sort panel; Length sizes
	/// the array.
	/// </summary>
	private enum AE
	{
		BASE,
		SORT_BUTTON,
		SORT,
		Length,
	}

	/// <summary>
	/// One flag per asynchronous load started in the constructor, indexing mRecourceLoad; LoadCheck
	/// checks every index below Length.
	/// </summary>
	private enum LOAD
	{
		ATLAS_BASE,
		ATLAS_SORT,
		AE_BASE,
		AE_BUTTON,
		AE_SORT,
		Length,
	}

	/// <summary>
	/// LIST handles list taps, SORT handles the sort panel, and WAIT_LOADER holds the rebuild until
	/// BaseLoader is no longer busy.
	/// </summary>
	private enum STATE
	{
		LIST,
		SORT,
		WAIT_LOADER,
		Length,
	}

	/// <summary>
	/// Weapon-type filter applied in SetAIDList: MAIN drops SUB weapons, SUB drops MAIN weapons,
	/// ALL keeps both.
	/// </summary>
	private enum FILTER_WEAPON
	{
		MAIN,
		SUB,
		ALL,

		Length,
	}

	/// <summary>
	/// One list entry as handed to callers: Index is its position in mAIDList and its key in
	/// mCellList, Ae is the cell's player, AID the arms key. MakeSCContents stores the common list
	/// atlas in Atlas, and StartMakeSC treats a cell with a null Ae or Atlas or an empty AID as
	/// incomplete.
	/// </summary>
	public class ArmsRecipeCell
    {
        public int Index;
        public AePlayer Ae;
        public Atlas Atlas;
        public string AID;

        public ArmsRecipeCell(int _index = -1, AePlayer _cell = null, Atlas _atlas = null, string _aid = null)
        {
            Index = _index;
            Ae = _cell;
            Atlas = _atlas;
            AID = _aid;
        }
    }

	private const int SCROLL_LINE_INTERVAL = 144;	//アームズ画像を横に並べた時に画像同士に重なりが出てしまうので、隙間を開けるためのスクロール高さの調整要素
	private const int SE_GAUGE_BLOCK_NUM = 5;	//一度のフレームで生成するセルの数

	private const int CELL_NUM_PER_LINE = 2;   // １列に表示するアームズ画像のセル数。

	/// <summary>
	/// Load flags indexed by LOAD, set to true by the constructor's callbacks.
	/// </summary>
	private bool[]			mRecourceLoad;

	private Canvas	mCanvas;
	private STATE	mState;
	private Atlas	mAtlasList;
	private Atlas	mAtlasFilter;
	/// <summary>
	/// Players indexed by AE; a slot stays null until its load callback runs.
	/// </summary>
	private AePlayer[]	mAe;

	/// <summary>
	/// Arms keys whose recipe is enabled, before filtering; SetBaseList can replace this list.
	/// </summary>
	private List<string>	mBaseList; 
	/// <summary>
	/// Filtered and sorted keys shown in the list; a cell's index is its position here.
	/// </summary>
	private List<string>	mAIDList; 
	/// <summary>
	/// When true, the next StartMakeSC rebuilds the list instead of showing the existing cells
	/// again.
	/// </summary>
	private bool			mIsNew;

	/// <summary>
	/// Committed sort and filter, the instance taken from UserData.UserSort; the WAIT_LOADER step
	/// writes the pending values into it.
	/// </summary>
	private SortInfo		mSortInfo;
	/// <summary>
	/// Pending values edited in the sort panel; CheckSortChange compares them with mSortInfo, and
	/// the panel's cancel copies mSortInfo back into them.
	/// </summary>
	private SortInfo.CATEGORY	mNextSort;
	private SortInfo.ORDER		mNextOrder;
	private ELEMENT_TYPE		mNextElement;
	private ROBOT_TYPE			mNextRobot;
    private FILTER_WEAPON       mWeapon;

	/// <summary>
	/// Per-frame outputs, cleared at the start of every Main and read through TapDecide, TapCancel,
	/// TapRecipe and LongTapArms.
	/// </summary>
	private bool[]		mTapButton;
	private ArmsRecipeCell	mTapArms;
	private ArmsRecipeCell	mLongTapArms;

	private ScrollView		mScrollView;
	/// <summary>
	/// Cells keyed by list index. They are filled from loader callbacks, so this may hold fewer
	/// keys than mAIDList while loads are pending.
	/// </summary>
	private Dictionary<int, ArmsRecipeCell> mCellList;
	
	// ===========================================================
	// public
	// ===========================================================
	public CommonListArmsRecipe()
	{
		// Canvas作成
		GameObject goCanvas = new GameObject();
		// The canvas, scroll view and camera are built right away, and five loads are started
		// after them; nothing may call Init before IsLoadComplete is true.
		goCanvas.name = "Canvas_CommonListResipe";
		mCanvas = goCanvas.AddComponent<Canvas>();
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;

		CanvasScaler canvasScaler = goCanvas.AddComponent<CanvasScaler>();
		// Scales from a 1920x1080 reference; Expand keeps the whole reference area visible on any
		// aspect ratio.
		canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		canvasScaler.referenceResolution = new Vector2(1920, 1080);
		canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		canvasScaler.referencePixelsPerUnit = 100;

		GraphicRaycaster raycaster = goCanvas.AddComponent<GraphicRaycaster>();
		raycaster.ignoreReversedGraphics = true;
		raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		// データ作成
		GameObject goScroll = (GameObject)GameObject.Instantiate(Resources.Load("PkgPrefab/ScrollView/ScrollView"));
		goScroll.name = "ScrollView";
		goScroll.SetParent(goCanvas);
		goScroll.transform.localPosition = Vector3.zero;
		mScrollView = goScroll.GetComponent<ScrollView>();

		// カメラ作成
		Camera Camera = goCanvas.AddComponent<Camera>();
		// The camera renders only the UI layer, and every object under the canvas is moved onto
		// that layer so it gets drawn. Depth 60 with a depth-only clear draws it over cameras of
		// lower depth without erasing their image.
		Camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		goCanvas.SetLayerAll(LayerMask.NameToLayer("UI"));
		Camera.depth = 60f;
		Camera.clearFlags = CameraClearFlags.Depth;
		Camera.orthographic = true;
		Camera.nearClipPlane = -1f;
		Camera.farClipPlane = +1f;
		Camera.orthographicSize = +1f;
		mCanvas.worldCamera = Camera;
		mCanvas.planeDistance = 0f;

		// Reset before the loads start; each callback below sets its own LOAD flag and calls
		// LoadCheck, so the order in which they finish does not matter.
		IsLoadComplete = false;

		mRecourceLoad = new bool[(int)LOAD.Length];
		mAe = new AePlayer[(int)AE.Length];

		Loader.Atlas.CreateAsync
		(
			"Atlas/CommonList",
			(Atlas atlas) =>
			{
				mAtlasList = atlas;
                mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
                LoadCheck();
			}
		);

        Loader.Atlas.CreateAsync
        (
            "Atlas/SortFilter",
            (Atlas atlas) =>
            {
                mAtlasFilter = atlas;
                mRecourceLoad[(int)LOAD.ATLAS_SORT] = true;
                LoadCheck();
            }
        );

        // Player loads name the atlas they draw from as their second argument.
        Loader.AePlayer.CreateAsync
		(
			"Ae/CommonList",
			"Atlas/CommonList",
			(AePlayer ae) =>
			{
				mAe[(int)AE.BASE] = ae;
                mRecourceLoad[(int)LOAD.AE_BASE] = true;
                LoadCheck();
			}
		);

		Loader.AePlayer.CreateAsync
		(
			"Ae/CommonListSort",
			"Atlas/CommonList",
			(AePlayer ae) =>
			{
				mAe[(int)AE.SORT_BUTTON] = ae;
                mRecourceLoad[(int)LOAD.AE_BUTTON] = true;
                LoadCheck();
			}
		);

		Loader.AePlayer.CreateAsync
        (
            "Ae/SortFilter_ArmsBuild",
            "Atlas/SortFilter",
			(AePlayer ae) =>
			{
                mAe[(int)AE.SORT] = ae;
                mRecourceLoad[(int)LOAD.AE_SORT] = true;
                LoadCheck();
			}
		);

		mTapButton = new bool[(int)BUTTON.Length];
		mTapArms = null;
		mLongTapArms = null;

		mBaseList = new List<string>();
		mAIDList = new List<string>();
        mCellList = new Dictionary<int, ArmsRecipeCell>();

		mSortInfo = null;
	}

	/// <summary>
	/// True while the sort panel is open.
	/// </summary>
	public bool IsSorting
	{
        get { return mState == STATE.SORT; }
	}

	/// <summary>
	/// Becomes true only once every LOAD flag is set; Destroy sets it back to false.
	/// </summary>
	public bool IsLoadComplete { get; set; }

	/// <summary>
	/// Recomputes completion from all flags instead of counting callbacks, so a callback that runs
	/// twice cannot finish the load early.
	/// </summary>
	private void LoadCheck()
	{
        bool isComplete = true;
        for (int i = 0; i < (int)LOAD.Length; ++i)
        {
            if (!mRecourceLoad[i]) { isComplete = false; }
        }

        IsLoadComplete = isComplete;
	}

	/// <summary>
	/// Tears down in this order: scroll view contents, the canvas object that also carries the
	/// camera, the panel players, the lists and cells, and finally the two shared atlases in the
	/// loader. Cell players are only dereferenced here.
	/// </summary>
	public void Destroy()
	{
		if (mScrollView != null)
		{
			mScrollView.Clear();
			mScrollView = null;
		}

		if (mCanvas != null)
		{
			UnityEngine.Object.Destroy(mCanvas.gameObject);
			mCanvas = null;
		}

		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; ++i)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if (mBaseList != null)
		{
			mBaseList.Clear();
			mBaseList = null;
		}

		if (mAIDList != null)
		{
			mAIDList.Clear();
			mAIDList = null;
		}

		if (mCellList != null)
		{
			for (int i = 0; i < mCellList.Count; i++)
			{
				if (mCellList.ContainsKey(i))
				{
					if (mCellList[i] != null)
					{
						if (mCellList[i].Ae != null) mCellList[i].Ae = null;
					}
				}
			}

			mCellList.Clear();
			mCellList = null;
		}

		mAtlasList = null;
        mAtlasFilter = null;
		mRecourceLoad = null;
		mSortInfo = null;
		mTapButton = null;
		mTapArms = null;
        mLongTapArms = null;

		// These two paths are the atlases loaded in the constructor.
		Loader.Atlas.Clear("Atlas/CommonList");
        Loader.Atlas.Clear("Atlas/SortFilter");

		IsLoadComplete = false;
	}

	/// <summary>
	/// Rebuilds mBaseList, resets the loader caches and the state, and loads the saved sort for
	/// _sortKey as both the committed and the pending values. It leaves the canvas hidden and
	/// mIsNew set, so the first Play goes through WAIT_LOADER. It writes into mAe and reads
	/// mAtlasList, so every load must be complete.
	/// </summary>
	public void Init(string _sortKey)
	{
		mBaseList.Clear();
		string[] adf = OriginData.Arms.GetKeys();
		for ( int i = 0; i < adf.Length; ++i )
		{
			// UserData.ArmsRecipe is indexed with every key from OriginData.Arms, so each arms key
			// needs an entry there.
			if (UserData.ArmsRecipe[adf[i]].Enable)
			{
				mBaseList.Add(adf[i]);
			}
		}

		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		mState = STATE.LIST;

		mSortInfo = UserData.UserSort[_sortKey];
		mNextSort = mSortInfo.Category;
		mNextOrder = mSortInfo.Order;
		mNextElement = mSortInfo.Element;
		mNextRobot = mSortInfo.Type;

		mIsNew = true;

		mAe[(int)AE.BASE]["TitleFont_1"] = mAtlasList["TitleFont_3"];

        // Binds the scroll rect and scrollbar into the base player's layers so the list draws
        // inside its frame.
        mAe[(int)AE.BASE]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
        mAe[(int)AE.BASE]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
		mAe[(int)AE.BASE]["SelectNum1"].Visible = false;
		mAe[(int)AE.BASE]["SelectNum2"].Visible = false;
		mAe[(int)AE.BASE]["StaSelectFrame"].Visible = false;
		mAe[(int)AE.BASE]["SelectNum1"].String = string.Empty;
		mAe[(int)AE.BASE]["SelectNum2"].String = string.Empty;
		mAe[(int)AE.BASE]["CountFrame"].Visible = false;

        // SetFilterWeapon also sets mIsNew.
        SetFilterWeapon(FILTER_WEAPON.ALL);

		SetHintText();
		SetVisibleBottun(BUTTON.DECIDE, false);
		SetVisibleBottun(BUTTON.CANCEL, false);

		mCanvas.enabled = false;
	}

	/// <summary>
	/// Draws each loaded player, skipping null slots; after Destroy it does nothing.
	/// </summary>
	public void Disp()
	{
		if (mAe == null) { return; }
		for (int i = 0; i < mAe.Length; ++i)
		{
			if (mAe[i] != null)
			{
				mAe[i].Disp();
			}
		}
	}

	/// <summary>
	/// Clears the previous frame's tap results first, so each result is visible only until the next
	/// call.
	/// </summary>
	public void Main()
	{
		for (int i = 0; i < mTapButton.Length; ++i)
		{
			mTapButton[i] = false;

		}
		mTapArms = null;
		mLongTapArms = null;


		switch(mState)
		{
			case STATE.LIST:
				// The two switch buttons cycle the weapon filter in opposite directions; this one
				// goes MAIN to SUB, SUB to ALL, ALL to MAIN.
				if (mAe[(int)AE.BASE]["SwitchArmsMain"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
                    if (mWeapon == FILTER_WEAPON.MAIN)
                    {
                        SetFilterWeapon(FILTER_WEAPON.SUB);
                    } else if (mWeapon == FILTER_WEAPON.SUB)
                    {
                        SetFilterWeapon(FILTER_WEAPON.ALL);
                    } else
                    {
                        SetFilterWeapon(FILTER_WEAPON.MAIN);
                    }

					// BaseLoader is disabled while busy because the rebuild in WAIT_LOADER only
					// proceeds once BaseLoader.IsBusy is false.
					if (BaseLoader.IsBusy)
					{
						BaseLoader.Enable = false;
					}

					// SetFilterWeapon set mIsNew, so this moves to WAIT_LOADER.
					StartMakeSC();
				}
				else if (mAe[(int)AE.BASE]["SwitchArmsSub"].Tap)
				{
					// This one goes MAIN to ALL, SUB to MAIN, ALL to SUB.
					TouchEffect.Se = "Se/sysse0008";
                    if (mWeapon == FILTER_WEAPON.MAIN)
                    {
                        SetFilterWeapon(FILTER_WEAPON.ALL);
                    } else if (mWeapon == FILTER_WEAPON.SUB)
                    {
                        SetFilterWeapon(FILTER_WEAPON.MAIN);
                    } else
                    {
                        SetFilterWeapon(FILTER_WEAPON.SUB);
                    }

					if (BaseLoader.IsBusy)
					{
						BaseLoader.Enable = false;
					}

					StartMakeSC();
				}
				else if ( mAe[(int)AE.SORT_BUTTON]["SortButton"].Tap )
				{
					// Opening the sort panel hides the list and refreshes the panel images and
					// pending values from the committed sort.
					TouchEffect.Se = "Se/sysse0002";
                    mState = STATE.SORT;
					mAe[(int)AE.BASE].Stop();
					mAe[(int)AE.SORT_BUTTON].Stop();
					CloseSC();
					mAe[(int)AE.SORT].Play();
					SetUpSortAe();

					MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				}
				else if (mAe[(int)AE.BASE]["DecisionButton"].Tap)
				{
					mTapButton[(int)BUTTON.DECIDE] = true;
				}
				else if (mAe[(int)AE.BASE]["AllCancelButton"].Tap)
				{
					mTapButton[(int)BUTTON.CANCEL] = true;
				}
				else if ( !mScrollView.IsScrolling && mAe[(int)AE.BASE]["ListArea"].Tap )
				{
					// Each cell's TapArea is checked, and a cell counts only if its scroll line is
					// displayed; if several match, the highest index wins. Nothing is checked
					// while the list is scrolling.
					if (mCellList != null && mCellList.Count >= 1)
					{
						for (int i = 0; i < mCellList.Count; i++)
						{
							if (mCellList[i] != null)
							{
										if (mCellList[i].Ae != null)
										{
											if (mCellList[i].Ae["TapArea"].Tap && mScrollView.m_ScrollContents[i / CELL_NUM_PER_LINE].IsDisp)
											{
												mTapArms = mCellList[i];
											}
										}
							}
						}
					}
				}
				else if ( !mScrollView.IsScrolling && mAe[(int)AE.BASE]["ListArea"].LongTap )
				{
                    // A long press picks the cell whose TapArea is still pushed, with the same
                    // visibility rule.
                    if (mCellList != null && mCellList.Count >= 1)
                    {
                        for (int i = 0; i < mCellList.Count; i++)
                        {
                            if (mCellList[i] != null)
                            {
                                if (mCellList[i].Ae != null)
                                {
                                    if (mCellList[i].Ae["TapArea"].Push && mScrollView.m_ScrollContents[i / CELL_NUM_PER_LINE].IsDisp)
                                    {
                                        mLongTapArms = mCellList[i];
                                    }
                                }
                            }
                        }
                    }
				}
				break;

			case STATE.SORT:
				if (mAe[(int)AE.SORT]["CancelBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0003";
					// Copying the committed values back restores the panel images and makes the
					// pending values equal, so StartMakeSC rebuilds only when mIsNew is set or a
					// cell is incomplete.
					SetSort(mSortInfo.Category);
					SetSortOrder(mSortInfo.Order);
					SetFilterElement(mSortInfo.Element);
					SetFilterRobot(mSortInfo.Type);
                    mState = STATE.LIST;
					mAe[(int)AE.SORT].Stop();
					mAe[(int)AE.BASE].Play();
					mAe[(int)AE.SORT_BUTTON].Play();

					if ( CheckSortChange() && BaseLoader.IsBusy )
					{
						BaseLoader.Enable = false;
					}

					StartMakeSC();
					MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
				}
				else if (mAe[(int)AE.SORT]["UpdateBtn"].Tap)
				{
					// Keeps the pending values; if they differ from mSortInfo, StartMakeSC enters
					// WAIT_LOADER, which commits them.
					TouchEffect.Se = "Se/sysse0002";
                    mState = STATE.LIST;
					mAe[(int)AE.SORT].Stop();
					mAe[(int)AE.BASE].Play();
					mAe[(int)AE.SORT_BUTTON].Play();
					if ( CheckSortChange() && BaseLoader.IsBusy )
					{
						BaseLoader.Enable = false;
					}
					StartMakeSC();
					MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
				}
				else if (mAe[(int)AE.SORT]["ResetBtn"].Tap)
				{
					// Reset changes only the pending values, to rank, descending, and no element
					// or robot filter; nothing is committed until UpdateBtn.
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.RANK);
					SetSortOrder(SortInfo.ORDER.DESCEND);
					SetFilterElement(ELEMENT_TYPE.NONE);
					SetFilterRobot(ROBOT_TYPE.NONE);
				}
				else if (mAe[(int)AE.SORT]["SortBtnID"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.ID);
				}
				else if (mAe[(int)AE.SORT]["SortBtnName"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.NAME);

				}
				else if (mAe[(int)AE.SORT]["SortBtnDPS"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.DPS);
				}
				else if (mAe[(int)AE.SORT]["SortBtnRank"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.RANK);
				}
				else if (mAe[(int)AE.SORT]["SortBtnRange"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetSort(SortInfo.CATEGORY.RANGE);
				}
				else if (mAe[(int)AE.SORT]["SortBtnSwitch"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					// With the current order ASCEND this picks the order whose value is 1,
					// otherwise the one whose value is 0.
					int next = mNextOrder == SortInfo.ORDER.ASCEND ? 1 : 0;
					SetSortOrder((SortInfo.ORDER)next);
				}
				else if (mAe[(int)AE.SORT]["SortElement0"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterElement(ELEMENT_TYPE.NONE);
				}
				else if (mAe[(int)AE.SORT]["SortElement1"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterElement(ELEMENT_TYPE.PHYSICAL);
				}
				else if (mAe[(int)AE.SORT]["SortElement2"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterElement(ELEMENT_TYPE.ENERGY);
				}
				else if (mAe[(int)AE.SORT]["SortElement3"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterElement(ELEMENT_TYPE.GRAVITON);
				}
				else if (mAe[(int)AE.SORT]["SortElement4"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterElement(ELEMENT_TYPE.OTHER);
				}
				else if (mAe[(int)AE.SORT]["SortType0"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterRobot(ROBOT_TYPE.NONE);
				}
				else if (mAe[(int)AE.SORT]["SortType1"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterRobot(ROBOT_TYPE.ATTACKER);
				}
				else if (mAe[(int)AE.SORT]["SortType2"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterRobot(ROBOT_TYPE.SNIPER);
				}
				else if (mAe[(int)AE.SORT]["SortType3"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterRobot(ROBOT_TYPE.ELECTRONICWAR);
				}
				else if (mAe[(int)AE.SORT]["SortType4"].Tap)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterRobot(ROBOT_TYPE.TANKER);
				}
				break;

			case STATE.WAIT_LOADER:
				// Before the list is replaced, the player loader is cleared, along with every
				// atlas of the old mAIDList that has not finished loading.
				if (!BaseLoader.IsBusy)
				{
					Loader.AePlayer.Clear();
					for (int i = 0; i < mAIDList.Count; i++)
					{
						string	path = "Atlas/ArmsList/" + mAIDList[i];
						Loader.Atlas atlas = Loader.Atlas.FindData(path);
						if (atlas != null)
						{
							if (!atlas.IsLoaded)
							{
								Loader.Atlas.Clear(path);
							}
						}
					}
					// Commits the pending sort into the shared SortInfo and clears mIsNew.
					mIsNew = false;
					mSortInfo.Category = mNextSort;
					mSortInfo.Order = mNextOrder;
					mSortInfo.Element = mNextElement;
					mSortInfo.Type = mNextRobot;
					mCanvas.enabled = true;

					mCellList.Clear();
					mScrollView.Clear();
					mScrollView.gameObject.SetActive(true);
					mScrollView.m_ScrollRect.enabled = true;
					mScrollView.m_Scrollbar.gameObject.SetActive(true);
					// 1 is the top of a vertical ScrollRect, so the new list starts scrolled to
					// the top.
					mScrollView.m_ScrollRect.verticalNormalizedPosition = 1f;

                    // Runs after the commit because it filters and sorts by mSortInfo, not by the
                    // pending values.
                    SetAIDList();
					if (mAIDList.Count <= 0) {
                        mAe[(int)AE.BASE]["Nothing"].String = OriginData.SysTexts["LIST_ARMS_NOTHING"];
                    }
                    else
                    {
                        mAe[(int)AE.BASE]["Nothing"].String = string.Empty;
                        BaseLoader.EnableGauge = false;
                        // Starts the recursive build over every index; an empty list shows the
                        // Nothing text instead.
                        MakeSCContents(0, mAIDList.Count);
                    }
                    mState = STATE.LIST;
				}
				break;
		}
	}

	/// <summary>
	/// Builds cells for indexes _index to _max − 1, recursing once per index. For each index it
	/// starts two loads, a player and that arms atlas; their callbacks share the captured ae and
	/// atlas locals, and both call SetUpCell, so setup happens in whichever finishes second. An
	/// index divisible by CELL_NUM_PER_LINE opens a new scroll line of height SCROLL_LINE_INTERVAL
	/// and loads the line player; any other index loads a cell player that is placed into that
	/// line.
	/// </summary>
	private void MakeSCContents(int _index, int _max)
	{
		string aid = mAIDList[_index];
        AePlayer ae = null;
		Atlas atlas = null;

        if (aid != null)
		{
            if (_index % CELL_NUM_PER_LINE == 0)
			{
				ScrollContent sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);
				Loader.AePlayer.CreateAsync
				(
					"Ae/CommonListLine_Arms",
					"Atlas/CommonList",
                    (AePlayer ae_line) =>
					{
						ae = ae_line;
						sc.m_Ae = ae;
                        // The line player doubles as the player of the line's first cell.
                        mCellList.Add(_index, new ArmsRecipeCell(_index, ae, mAtlasList, aid));

						SetUpCell(ae, atlas, aid);

						//２列以上のリストに対応する場合は、for文でセルを追加させていく
                        for (int i = _index + 1; i < _index + CELL_NUM_PER_LINE; ++i)
						{
							// Attaches the neighbouring cell only if its player loaded before this
							// line's; otherwise the cell's own callback attaches it.
							if (mCellList.ContainsKey(i))
							{
                                sc.m_Ae["ArmsList" + ((i % CELL_NUM_PER_LINE) + 1)] = new AeLayerAe(mCellList[i].Ae);
							}
						}
					}
				);

				Loader.Atlas.CreateAsync
				(
					"Atlas/ArmsList/" + aid,
					(Atlas _single) =>
					{
						atlas = _single;

						SetUpCell(ae, atlas, aid);
					},
					true,
					true
				);
			}
			else
			{
				Loader.AePlayer.CreateAsync
				(
					"Ae/CommonListCell_Arms",
					"Atlas/CommonList",
                    (AePlayer ae_cell) =>
					{
						ae = ae_cell;
                        if ((_index / CELL_NUM_PER_LINE) < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[_index / CELL_NUM_PER_LINE].m_Ae != null)
						{
                            mScrollView.m_ScrollContents[_index / CELL_NUM_PER_LINE].m_Ae["ArmsList" + ((_index % CELL_NUM_PER_LINE) + 1)] = new AeLayerAe(ae);
						}
                        // The cell's Atlas is the common list atlas, not the arms atlas loaded
                        // below.
                        mCellList.Add(_index, new ArmsRecipeCell(_index, ae, mAtlasList, aid));

						SetUpCell(ae, atlas, aid);
                    }
				);

				Loader.Atlas.CreateAsync
				(
					"Atlas/ArmsList/" + aid,
					(Atlas _single) =>
					{
						atlas = _single;

						SetUpCell(ae, atlas, aid);
					},
					true,
					true
				);
			}

			if (_index + 1 < _max)
			{
				MakeSCContents(_index + 1, _max);
			}

		}
	}

	/// <summary>
	/// Sets the cell up only when both the player and the arms atlas are present. Frame 0 of the
	/// arms atlas becomes the ArmsPos image, and the committed sort category is passed to the
	/// shared setup.
	/// </summary>
	private void SetUpCell(AePlayer _ae, Atlas _atlas, string _aid)
	{
		if ( _ae != null && _atlas != null )
		{
            CommonCellUtils.ArmsRecipeCell_Setup(_aid, _ae, mAtlasList, mSortInfo.Category);

			_ae["ArmsPos"] = _atlas[0];
			_ae.Play();
		}
	}

	/// <summary>
	/// Shows the base and sort-button players, then either shows the existing cells again or
	/// schedules a rebuild.
	/// </summary>
	public void Play()
	{
		mAe[(int)AE.BASE].Play();
		mAe[(int)AE.SORT_BUTTON].Play();
		StartMakeSC();
	}

	/// <summary>
	/// Returns to LIST and stops every player, so it expects every mAe slot to be loaded.
	/// </summary>
	public void Stop()
	{
        mState = STATE.LIST;
		for (int i = 0; i < mAe.Length; ++i)
		{
			mAe[i].Stop();
		}

		CloseSC();
	}

	/// <summary>
	/// Stops background loading and forces the next StartMakeSC to rebuild, since the current cells
	/// may be incomplete.
	/// </summary>
	public void StopMaking()
	{
		if (BaseLoader.IsBusy)
		{
			BaseLoader.Enable = false;
		}
		mIsNew = true;
	}

	/// <summary>
	/// Same cleanup as the WAIT_LOADER step: clears the player loader and every atlas of the
	/// current list that has not finished loading, while loaded atlases stay cached.
	/// </summary>
	public void ClearLoadTask()
	{
		Loader.AePlayer.Clear();
		for (int i = 0; i < mAIDList.Count; i++)
		{
			string	path = "Atlas/ArmsList/" + mAIDList[i];
			Loader.Atlas atlas = Loader.Atlas.FindData(path);
			if (atlas != null)
			{
					if (!atlas.IsLoaded)
					{
						Loader.Atlas.Clear(path);
					}
			}
		}
	}

	public void SetScrollEnable(bool _enable)
	{
		mScrollView.m_ScrollRect.enabled = _enable;
	}

	/// <summary>
	/// Replaces the unfiltered key list and marks a rebuild. A different list object causes the
	/// previous one to be emptied first, which also empties it for anyone else holding it; passing
	/// the current list only marks the rebuild, and null is ignored.
	/// </summary>
	public void SetBaseList(List<string> _base)
	{
		if (_base != null)
		{
			if (!ReferenceEquals(mBaseList, _base)) { mBaseList.Clear(); }
			mBaseList = _base;
			mIsNew = true;
		}
	}

	/// <summary>
	/// Returns the cells in index order, or null instead of an empty list when there are none. It
	/// reads keys 0 to Count − 1, so it relies on every index below Count being present.
	/// </summary>
	public List<ArmsRecipeCell> GetAIDList()
	{
		List<ArmsRecipeCell> ret = null;

		if ( mCellList != null && mCellList.Count > 0 )
		{
			ret = new List<ArmsRecipeCell>();

			for (int i = 0; i < mCellList.Count; i++)
			{
				ret.Add(mCellList[i]);
			}
		}

		return ret;
	}

	/// <summary>
	/// Same order and null rule as GetAIDList, returning only the arms keys.
	/// </summary>
	public string[] GetAIDArray()
	{
		string[] ret = null;

		if (mCellList != null && mCellList.Count > 0)
		{
			ret = new string[mCellList.Count];

			for (int i = 0; i < mCellList.Count; i++)
			{
				ret[i] = mCellList[i].AID;
			}
		}

		return ret;
	}

	/// <summary>
	/// Only marks a rebuild; it takes effect at the next StartMakeSC.
	/// </summary>
	public void ResetList()
	{
		mIsNew = true;
	}

	/// <summary>
	/// Any value other than DECIDE, including Length, controls the all-cancel button.
	/// </summary>
	public void SetVisibleBottun(BUTTON _button, bool _visible)
	{
		if (_button == BUTTON.DECIDE)
		{
			mAe[(int)AE.BASE]["DecisionButton"].Visible = _visible;
            mAe[(int)AE.BASE]["DecisionBtnFont"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame1"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame2"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame3"].Visible = _visible;
		}
		else
		{
			mAe[(int)AE.BASE]["AllCancelButton"].Visible = _visible;
		}
	}

	/// <summary>
	/// Null or empty hides the hint frames and text; any other text shows them.
	/// </summary>
	public void SetHintText(string _text = null)
	{
		if ( string.IsNullOrEmpty(_text) )
		{
            mAe[(int)AE.BASE]["HintFrame1"].Visible = false;
            mAe[(int)AE.BASE]["HintFrame2"].Visible = false;
            mAe[(int)AE.BASE]["HintFrame3"].Visible = false;
            mAe[(int)AE.BASE]["HintText"].Visible = false;
            mAe[(int)AE.BASE]["HintText"].String = string.Empty;
		}
		else
		{
            mAe[(int)AE.BASE]["HintFrame1"].Visible = true;
            mAe[(int)AE.BASE]["HintFrame2"].Visible = true;
            mAe[(int)AE.BASE]["HintFrame3"].Visible = true;
            mAe[(int)AE.BASE]["HintText"].Visible = true;
            mAe[(int)AE.BASE]["HintText"].String = _text;
		}
	}

	/// <summary>
	/// These results are set only in LIST state and last until the next Main.
	/// </summary>
	public bool TapDecide()
	{
		return mTapButton[(int)BUTTON.DECIDE];
	}

	public bool TapCancel()
	{
		return mTapButton[(int)BUTTON.CANCEL];
	}

	/// <summary>
	/// The cell tapped during the last Main, or null.
	/// </summary>
	public ArmsRecipeCell TapRecipe()
	{
		return mTapArms;
	}

	public ArmsRecipeCell LongTapArms()
	{
		return mLongTapArms;
	}

	// ===========================================================
	// private
	// ===========================================================

	private void SetSort(SortInfo.CATEGORY _sort)
	{
		// Records the pending category and shows the selected image, suffix 2, on its button and
		// the normal image, suffix 1, on the others.
		mNextSort = _sort;
		mAe[(int)AE.SORT]["SortBtnID"] = (_sort == SortInfo.CATEGORY.ID)		? mAtlasFilter["SortBtnID2"]		: mAtlasFilter["SortBtnID1"];
		mAe[(int)AE.SORT]["SortBtnName"] = (_sort == SortInfo.CATEGORY.NAME)	? mAtlasFilter["SortBtnName2"]		: mAtlasFilter["SortBtnName1"];
		mAe[(int)AE.SORT]["SortBtnDPS"] = (_sort == SortInfo.CATEGORY.DPS)	? mAtlasFilter["SortBtnDPS2"]		: mAtlasFilter["SortBtnDPS1"];
        mAe[(int)AE.SORT]["SortBtnRank"] = (_sort == SortInfo.CATEGORY.RANK)	? mAtlasFilter["SortBtnRank2"]		: mAtlasFilter["SortBtnRank1"];
		mAe[(int)AE.SORT]["SortBtnRange"] = (_sort == SortInfo.CATEGORY.RANGE)? mAtlasFilter["SortBtnRange2"]	: mAtlasFilter["SortBtnRange1"];
	}

	private void SetSortOrder(SortInfo.ORDER _order)
	{
		// Picks the switch image by order value: 0 shows SortSwitch2_1 and 1 shows SortSwitch2_2.
		mNextOrder = _order;

		mAe[(int)AE.SORT]["SortBtnSwitch"] = mAtlasFilter["SortSwitch2_" + ((int)_order + 1)];
	}

	private void SetFilterElement(ELEMENT_TYPE _element)
	{
		// Same selected and normal image rule as SetSort, over the five element buttons.
		mNextElement = _element;

		mAe[(int)AE.SORT]["SortElement0"] = (_element == ELEMENT_TYPE.NONE)	 ? mAtlasFilter["SortElement0_2"] : mAtlasFilter["SortElement0_1"];
		mAe[(int)AE.SORT]["SortElement1"] = (_element == ELEMENT_TYPE.PHYSICAL) ? mAtlasFilter["SortElement1_2"] : mAtlasFilter["SortElement1_1"];
		mAe[(int)AE.SORT]["SortElement2"] = (_element == ELEMENT_TYPE.ENERGY)	 ? mAtlasFilter["SortElement2_2"] : mAtlasFilter["SortElement2_1"];
		mAe[(int)AE.SORT]["SortElement3"] = (_element == ELEMENT_TYPE.GRAVITON) ? mAtlasFilter["SortElement3_2"] : mAtlasFilter["SortElement3_1"];
		mAe[(int)AE.SORT]["SortElement4"] = (_element == ELEMENT_TYPE.OTHER)	 ? mAtlasFilter["SortElement4_2"] : mAtlasFilter["SortElement4_1"];
	}

	private void SetFilterRobot(ROBOT_TYPE _robot)
	{
		// Same image rule again, over the five robot type buttons.
		mNextRobot = _robot;

		mAe[(int)AE.SORT]["SortType0"] = (_robot == ROBOT_TYPE.NONE)			? mAtlasFilter["SortType0_2"] : mAtlasFilter["SortType0_1"];
		mAe[(int)AE.SORT]["SortType1"] = (_robot == ROBOT_TYPE.ATTACKER)		? mAtlasFilter["SortType1_2"] : mAtlasFilter["SortType1_1"];
		mAe[(int)AE.SORT]["SortType2"] = (_robot == ROBOT_TYPE.SNIPER)			? mAtlasFilter["SortType2_2"] : mAtlasFilter["SortType2_1"];
		mAe[(int)AE.SORT]["SortType3"] = (_robot == ROBOT_TYPE.ELECTRONICWAR)	? mAtlasFilter["SortType3_2"] : mAtlasFilter["SortType3_1"];
		mAe[(int)AE.SORT]["SortType4"] = (_robot == ROBOT_TYPE.TANKER)			? mAtlasFilter["SortType4_2"] : mAtlasFilter["SortType4_1"];
	}

    private void SetFilterWeapon(FILTER_WEAPON _weapon)
    {
        // Setting the weapon filter always forces a rebuild, even when the value is unchanged.
        mWeapon = _weapon;

        mIsNew = true;      //リストの内容が変わるのでセルリストの記録をリセットする
        // SwitchArmsMain uses image 1 only for SUB, and SwitchArmsSub uses image 1 only for MAIN;
        // ALL shows image 2 on both.
        if (mWeapon == FILTER_WEAPON.SUB)
        {
            mAe[(int)AE.BASE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_1"];
        }
        else
        {
            mAe[(int)AE.BASE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_2"];
        }

        if (mWeapon == FILTER_WEAPON.MAIN)
        {
            mAe[(int)AE.BASE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_1"];
        }
        else
        {
            mAe[(int)AE.BASE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_2"];
        }
    }

	// スクロールビューを止める
	private void CloseSC()
	{
		// Also hides the canvas and zeroes the scroll velocity so no leftover motion applies when
		// the list is shown again.
		mScrollView.m_Scrollbar.gameObject.SetActive(false);
		mScrollView.Stop();
		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	// ロード状態
	private void StartMakeSC()
	{
		// A pending rebuild or sort change hides the list and hands off to WAIT_LOADER. Otherwise
		// every cell is checked, and one incomplete cell sets mIsNew so the recursive call takes
		// the first branch; recursion is one level deep at most. Only a complete list is shown
		// again as it is.
		if ( mIsNew || CheckSortChange() )
		{
			mState = STATE.WAIT_LOADER;
			mScrollView.Stop();
			mCanvas.enabled = false;
			return;
		}
		for (int i = 0; i < mCellList.Count; i++)
		{
			if( mCellList[i] == null || (mCellList[i].Ae == null) || (mCellList[i].Atlas == null) || string.IsNullOrEmpty(mCellList[i].AID) )
			{
				mIsNew = true;
				StartMakeSC();
				return;
			}
		}
        mCanvas.enabled = true;
		mScrollView.m_ScrollRect.enabled = true;
		mScrollView.m_Scrollbar.gameObject.SetActive(true);
		mScrollView.Play();
	}

	/// <summary>
	/// Filters mBaseList by the committed element, robot and weapon filters, updates the sort
	/// label, and then sorts. Buildable arms always come first, and the chosen category decides the
	/// order after that.
	/// </summary>
	private void SetAIDList()
	{
		mAIDList.Clear();
		foreach(var id in mBaseList)
		{
			//指定の属性のアームズかどうか
			if (mSortInfo.Element != ELEMENT_TYPE.NONE)
			{
				// Element NONE means no element filter.
				if ( OriginData.Arms[id].Element != mSortInfo.Element ) { continue; }
			}
			//指定のロボットに使用可能か
			if (mSortInfo.Type != ROBOT_TYPE.NONE)
			{
				// RobotType is a bit set with one bit per robot type; for a type value of 2 the
				// test is against 0x04.
				if ( ( OriginData.Arms[id].RobotType & (0x01 << (int)mSortInfo.Type) ) == 0 ) { continue; }
			}
            // メインフィルタチェック。 MAIN 武器のみ。
            if (mWeapon == FILTER_WEAPON.MAIN)
            {
                // MAIN keeps everything that is not a SUB weapon, and SUB keeps everything that is
                // not MAIN.
                if (OriginData.Arms[id].WeaponType == WEAPON_TYPE.SUB) { continue; }
            }
            // サブフィルタチェック。 SUB 武器のみ。
            if (mWeapon == FILTER_WEAPON.SUB)
            {
                if (OriginData.Arms[id].WeaponType == WEAPON_TYPE.MAIN) { continue; }
            }
			mAIDList.Add(id);
		}

		// The label follows the committed category; any category other than ID, NAME, DPS or RANK
		// shows the range label.
		if (mSortInfo.Category == SortInfo.CATEGORY.ID)
        {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_ID"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.NAME)
        {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_NAME"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.DPS)
        {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_DPS"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.RANK)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_RANK"];
		}
		else
        {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_RANGE"];
		}

		mAIDList.Sort((a, b) =>
		{
			// canbuild holds 0 when the user can build that arms and 1 when credit, a material or
			// the base weapon is short; the first shortage found ends that arm's check.
			int[] canbuild = new int[2];

			//建造できるか調べる
			DataArm[] arms = new DataArm[] { OriginData.Arms[a], OriginData.Arms[b] };
			for (int j = 0; j < 2; ++j)
			{
				DataArmsRecipe recipe = OriginData.ArmsRecipes[arms[j].BuildRecipe];

				//資金不足
				if (UserData.Root.Credit < recipe.Credit)
				{
					canbuild[j] = 1;
				}
				else
				{
					//索材不足
					for (int k = 0; k < recipe.Materials.Length; ++k)
					{
						HoldMaterial hem = UserData.Materials.FindSameMaterial(recipe.Materials[k]);
						// Material slots named NONE are skipped, and each quantity is matched by
						// position with Materials.
						if (recipe.Materials[k] != "NONE")
						{
							if (hem == null || hem.Count < recipe.Quantitys[k])
							{
								canbuild[j] = 1;
								break;
							}
						}
					}
					// A material shortage skips the base weapon check.
					if (canbuild[j] == 1) { continue; }

					//メイン武器が足りない
					if (arms[j].BaseWeapon != "NONE" && UserData.Arms.GetHoldArms(hold => null != hold && hold.AID == arms[j].BaseWeapon).Count == 0)
					{
						canbuild[j] = 1;
						continue;
					}
				}
			}

			//建築可能判断がちがう場合は建築できる方が前に
			if (canbuild[0] != canbuild[1])
			{
				// Example: a buildable (0) and b not (1) gives −1, so a sorts first whatever the
				// order.
				return canbuild[0] - canbuild[1];
			}

			if (mSortInfo.Category == SortInfo.CATEGORY.ID)
			{
				// The factor 1 − 2 × order is 1 for order value 0 and −1 for value 1. Example:
				// SortIds 7 and 3 give 4 with value 0, so a goes after b; with value 1 they give
				// −4, and a goes first.
				return (1 - 2 * ((int)mSortInfo.Order)) * (OriginData.Arms[a].SortId - OriginData.Arms[b].SortId);
			}
			else if (mSortInfo.Category == SortInfo.CATEGORY.NAME)
			{
				return (1 - 2 * ((int)mSortInfo.Order)) * (OriginData.Arms[a].NameSortId - OriginData.Arms[b].NameSortId);
			}
			else if (mSortInfo.Category == SortInfo.CATEGORY.DPS)
			{
				// GetArmsDps is called with 1 for both arms; equal DPS falls back to ascending
				// SortId, which ignores the order.
				if (GameCalc.GetArmsDps(OriginData.Arms[a], 1) != GameCalc.GetArmsDps(OriginData.Arms[b], 1))
				{
					return (1 - 2 * ((int)mSortInfo.Order)) * (GameCalc.GetArmsDps(OriginData.Arms[a], 1) - GameCalc.GetArmsDps(OriginData.Arms[b], 1));
				}
				else
				{
					return OriginData.Arms[a].SortId - OriginData.Arms[b].SortId;
				}
			}
			else if (mSortInfo.Category == SortInfo.CATEGORY.RANK)
			{
				// Rank ties fall back to Icon and then SortId, both ascending regardless of the
				// order.
				if (OriginData.Arms[a].Rank != OriginData.Arms[b].Rank)
				{
					return (1 - 2 * ((int)mSortInfo.Order)) * (OriginData.Arms[a].Rank - OriginData.Arms[b].Rank);
				}
				else if (OriginData.Arms[a].Icon != OriginData.Arms[b].Icon)
				{
					return (int)OriginData.Arms[a].Icon - (int)OriginData.Arms[b].Icon;
				}
				else
				{
					return OriginData.Arms[a].SortId - OriginData.Arms[b].SortId;
				}
			}
			else
			{
				// The remaining category is range; ties on Range_max fall back to Icon, Rank and
				// SortId, all ascending.
				if (OriginData.Arms[a].Range_max != OriginData.Arms[b].Range_max)
				{
					return (1 - 2 * ((int)mSortInfo.Order)) * (OriginData.Arms[a].Range_max - OriginData.Arms[b].Range_max);
				}
				else if (OriginData.Arms[a].Icon != OriginData.Arms[b].Icon)
				{
					return (int)OriginData.Arms[a].Icon - (int)OriginData.Arms[b].Icon;
				}
				else if (OriginData.Arms[a].Rank != OriginData.Arms[b].Rank)
				{
					return OriginData.Arms[a].Rank - OriginData.Arms[b].Rank;
				}
				else
				{
					return OriginData.Arms[a].SortId - OriginData.Arms[b].SortId;
				}
			}
		});
	}

	/// <summary>
	/// Orders by SortId ascending; SortIds 4 and 9 give −5, so a comes first.
	/// </summary>
	private int DefaultSort(string a, string b)
	{
		return OriginData.Arms[a].SortId - OriginData.Arms[b].SortId;
	}

	/// <summary>
	/// Brings the panel images and pending values back to the committed sort whenever the panel
	/// opens.
	/// </summary>
	private void SetUpSortAe()
	{
		SetSort(mSortInfo.Category);
		SetSortOrder(mSortInfo.Order);
		SetFilterElement(mSortInfo.Element);
		SetFilterRobot(mSortInfo.Type);
	}

	/// <summary>
	/// True when any pending value differs from the committed SortInfo; that difference alone makes
	/// StartMakeSC rebuild.
	/// </summary>
	private bool CheckSortChange()
	{
		return (mSortInfo.Category != mNextSort) || (mSortInfo.Order != mNextOrder) || (mSortInfo.Element != mNextElement) || (mSortInfo.Type != mNextRobot);
	}
}
