/*
 * Builds and drives a two-column scrolling list of the user's held arms, with a sort and filter
 * panel, on its own screen-space canvas and UI camera. The constructor starts async loads of two
 * atlases and five AE players, and LoadCheck sets IsLoadComplete once all seven have arrived; Init
 * must wait for that, because it indexes those resources directly. The caller then runs Play,
 * calls Main and Disp each frame, and reads taps back through TapDecide, TapCancel, TapArms and
 * LongTapArms. Sort panel choices are held in the mNext* fields until StartMakeSC moves the state
 * to WAIT_LOADER. Once BaseLoader is idle, Main commits those choices, rebuilds the filtered and
 * sorted item list, and MakeSCContents queues async loads for each cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Garrimex;

/**
 * Common arms list.
 */
public class CommonListArms
{
	/// <summary>
	/// Chooses which AE layouts MakeSCContents loads. NORMAL uses plain cells; any other value uses
	/// the checkbox layouts, which mark items found in CheckList. A new mode only takes effect at
	/// the next rebuild.
	/// </summary>
	public enum CELL_MODE {
		NORMAL,
		CHECK,
		Length
	}
	
	
	/// <summary>
	/// Indexes mTapButton; Length sizes that array.
	/// </summary>
	public enum BUTTON {
		DECIDE,
		CANCEL,
		Length
	}
	
	
	/// <summary>
	/// Main's state machine: LIST handles list taps, SORT handles the sort panel, and WAIT_LOADER
	/// holds the rebuild until BaseLoader is idle.
	/// </summary>
	private enum STATE {
		LIST,
		SORT,
		WAIT_LOADER,
		Length
	}
	
	
	/// <summary>
	/// Indexes mAe; Length sizes the array, and Stop and Destroy loop over it.
	/// </summary>
	private enum AE {
		BASE,					// ベース
		BASE_COMPARE,			// 比較対象ベース
		CELL_COMPARE,			// 比較対象セル
		SORT_BUTTON,			// ソートボタン
		SORT,					// ソート
		Length
	}
	
	
	/// <summary>
	/// One completion flag per resource the constructor requests; LoadCheck requires all seven.
	/// </summary>
	private enum LOAD {
		ATLAS_BASE,
		ATLAS_SORT,
		AE_BASE,
		AE_BASE_COMPARE,
		AE_CELL_COMPARE,
		AE_BUTTON,
		AE_SORT,
		Length
	}
	
	
	/********/
	/* 定数 */
	/********/
	private const	int		SCROLL_LINE_INTERVAL	= 144;		// スクロールの行間
	private const	int		SE_GAUGE_BLOCK_NUM		= 5;		// SEゲージのブロック数
	/// <summary>
	/// Item index i goes to scroll row i/2 and column i%2. For example, index 5 lands in row 2,
	/// second slot.
	/// </summary>
	private const	int		CELL_NUM_PER_LINE		= 2;		// 1行あたりのセルの数
	
	
	/********/
	/* 変数 */
	/********/
	private bool[] mRecourceLoad;
	private Canvas mCanvas;
	private STATE mState;
	private Atlas mAtlasList;
	private Atlas mAtlasFilter;
	private AePlayer[] mAe;
	/// <summary>
	/// Set only by Play, to the BASE or BASE_COMPARE player. Main dereferences it in LIST state
	/// without a null check, so Play must run first.
	/// </summary>
	private AePlayer mAeCurBase;
	private ArmsCell mCompareCell;
	private bool mVisibleSortButton;
	private List<HoldArms> mBaseList;
	private List<ArmsInfo> mArmsInfoList;
	/// <summary>
	/// True whenever the cell list must be rebuilt from scratch. StartMakeSC checks it, and only
	/// the WAIT_LOADER commit clears it.
	/// </summary>
	private bool mIsNew;
	/// <summary>
	/// The sort settings entry taken from UserData.UserSort in Init. The WAIT_LOADER commit writes
	/// pending values straight into this shared object.
	/// </summary>
	private SortInfo mSortInfo;
	/// <summary>
	/// Pending sort and filter values edited by the sort panel. They reach mSortInfo only at the
	/// WAIT_LOADER commit, and CheckSortChange compares them against it.
	/// </summary>
	private SortInfo.CATEGORY mNextCategory;
	private SortInfo.ORDER mNextOrder;
	private ELEMENT_TYPE mNextElement;
	private ROBOT_TYPE mNextRobot;
	private SortInfo.FAVORITE mNextFavorite;
	/// <summary>
	/// The weapon filter is not part of SortInfo, so changing it sets mIsNew instead of relying on
	/// CheckSortChange.
	/// </summary>
	private FILTER_WEAPON mWeapon;
	private CELL_MODE mCellMode;
	private CELL_MODE mNextCellMode;
	/// <summary>
	/// Cleared at the start of every Main call, so a tap result is only visible until the next
	/// Main.
	/// </summary>
	private bool[] mTapButton;
	private ArmsCell mTapArms;
	private ArmsCell mLongTapArms;
	
	private ScrollView mScrollView;
	/// <summary>
	/// Keyed by position in mArmsInfoList (0..n-1), plus the compare cell at key n. Entries appear
	/// only as AE loads finish, so the keys can be incomplete while a build is in progress.
	/// </summary>
	private Dictionary<int,ArmsCell> mCellList;
	
	
	/****************/
	/* パブリック変数 */
	/****************/
	public List<HoldArms> CheckList { get; set; }
	/// <summary>
	/// Evaluated per item in SetArmsList and for the compare cell. Gray items sort after all
	/// others; null means nothing is grayed.
	/// </summary>
	public Predicate<HoldArms> GrayOut { get; set; }
	public bool IsSorting { get { return mState == STATE.SORT; } }
	public bool IsLoadComplete { get; set; }
	/// <summary>
	/// When set before Play, the compare base layout is used and an extra compare cell is built.
	/// List cells with the same DUID are then excluded from tap handling and from row linking.
	/// </summary>
	public HoldArms Compare { get; set; }
	
	
	/**
	 * コンストラクタ.
	 */
	public CommonListArms()
	{
		// キャンバス
		GameObject canvasObj = new GameObject();
		// The canvas, its scroll view and its camera all live on this one object, so destroying it
		// in Destroy removes all of them.
		canvasObj.name = "Canvas_CommonListArms";
		mCanvas = canvasObj.AddComponent<Canvas>();
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;
		CanvasScaler scaler = canvasObj.AddComponent<CanvasScaler>();
		scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// Layout is authored for 1920x1080. Expand mode scales so that the whole reference area
		// stays on screen at any aspect ratio.
		scaler.referenceResolution = new Vector2(1920f, 1080f);
		scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		scaler.referencePixelsPerUnit = 100f;
		GraphicRaycaster raycaster = canvasObj.AddComponent<GraphicRaycaster>();
		raycaster.ignoreReversedGraphics = true;
		raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;
		
		// スクロールビュー
		GameObject scrollObj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("PkgPrefab/ScrollView/ScrollView"));
		scrollObj.name = "ScrollView";
		// Parenting the scroll view under the canvas also puts it in the same object tree that
		// SetLayerAll moves to the UI layer.
		UnityEx.SetParent(scrollObj, canvasObj);
		scrollObj.transform.localPosition = Vector3.zero;
		mScrollView = scrollObj.GetComponent<ScrollView>();
		
		// カメラ
		Camera camera = canvasObj.AddComponent<Camera>();
		// The camera renders only the UI layer, and SetLayerAll moves the whole canvas tree onto
		// that layer so this camera draws it.
		camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		Dalrenex.Utility.SetLayerAll(canvasObj, LayerMask.NameToLayer("UI"));
		// A depth of 60 draws after cameras with lower depth. Clearing only depth keeps their
		// colour output underneath the list.
		camera.depth = 60f;
		camera.clearFlags = CameraClearFlags.Depth;
		camera.orthographic = true;
		// A near plane of -1 and a far plane of 1 bracket planeDistance 0, so the canvas sits
		// inside the clip range.
		camera.nearClipPlane = -1f;
		camera.farClipPlane = 1f;
		camera.orthographicSize = 1f;
		mCanvas.worldCamera = camera;
		mCanvas.planeDistance = 0f;
		
		// リソース読み込み
		IsLoadComplete = false;
		// Each load callback below stores its result, sets its flag and calls LoadCheck, so the
		// loads may finish in any order.
		mRecourceLoad = new bool[(int)LOAD.Length];
		mAe = new AePlayer[(int)AE.Length];
		Loader.Atlas.CreateAsync("Atlas/CommonList", (atlas) => {
			mAtlasList = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
			LoadCheck();
		}, false, false);
		Loader.Atlas.CreateAsync("Atlas/SortFilter", (atlas) => {
			mAtlasFilter = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_SORT] = true;
			LoadCheck();
		}, false, false);
		Loader.AePlayer.CreateAsync("Ae/CommonList", "Atlas/CommonList", (ae) => {
			mAe[(int)AE.BASE] = ae;
			mRecourceLoad[(int)LOAD.AE_BASE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListEquip", "Atlas/CommonList", (ae) => {
			mAe[(int)AE.BASE_COMPARE] = ae;
			mRecourceLoad[(int)LOAD.AE_BASE_COMPARE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListCell_Arms", "Atlas/CommonList", (ae) => {
			mAe[(int)AE.CELL_COMPARE] = ae;
			mRecourceLoad[(int)LOAD.AE_CELL_COMPARE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListSort", "Atlas/CommonList", (ae) => {
			mAe[(int)AE.SORT_BUTTON] = ae;
			mRecourceLoad[(int)LOAD.AE_BUTTON] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/SortFilter_Arms", "Atlas/SortFilter", (ae) => {
			mAe[(int)AE.SORT] = ae;
			mRecourceLoad[(int)LOAD.AE_SORT] = true;
			LoadCheck();
		});
		
		// Stays null until Play chooses a base.
		mAeCurBase = null;
		GrayOut = null;
		mTapButton = new bool[(int)BUTTON.Length];
		mTapArms = null;
		mLongTapArms = null;
		mBaseList = new List<HoldArms>();
		mArmsInfoList = new List<ArmsInfo>();
		CheckList = new List<HoldArms>();
		mCellList = new Dictionary<int, ArmsCell>();
		mSortInfo = null;
	}
	
	
	/************/
	/* メソッド  */
	/************/
	// ロード終了判定メソッド
	private void LoadCheck()
	{
		// Scans every flag with no early exit; any false flag leaves IsLoadComplete false.
		bool complete = true;
		for (int i = 0; i < (int)LOAD.Length; ++i) {
			if (mRecourceLoad[i] == false) {
				complete = false;
			}
		}
		
		IsLoadComplete = complete;
	}
	
	
	// 終了処理
	public void Destroy()
	{
		// The scroll view is cleared before its canvas is destroyed, because the canvas object
		// owns it.
		if (mScrollView != null) {
			mScrollView.Clear();
			mScrollView = null;
		}
		
		if (mCanvas != null) {
			GameObject.Destroy(mCanvas.gameObject);
			mCanvas = null;
		}

		// Each loaded AE player is deleted and its slot nulled; a slot whose load never finished
		// is skipped.
		if (mAe != null) {
			for (int i = 0; i < (int)AE.Length; ++i) {
				if (mAe[i] != null) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			
			mAe = null;
		}
		
		if (mBaseList != null) {
			mBaseList.Clear();
			mBaseList = null;
		}
		
		if (mArmsInfoList != null) {
			mArmsInfoList.Clear();
			mArmsInfoList = null;
		}
		
		if (CheckList != null) {
			CheckList.Clear();
			CheckList = null;
		}
		
		if (mCellList != null) {
			// Only drops the cell AE references for keys 0..Count-1; Delete is not called on them
			// here.
			for (int i = 0; i < mCellList.Count; ++i) {
				if (mCellList.ContainsKey(i) && mCellList[i] != null && mCellList[i].Ae != null) {
					mCellList[i].Ae = null;
				}
			}
			
			mCellList.Clear();
			mCellList = null;
		}
		
		mAtlasList = null;
		mAtlasFilter = null;
		GrayOut = null;
		Compare = null;
		mRecourceLoad = null;
		mAeCurBase = null;
		mCompareCell = null;
		mSortInfo = null;
		mTapButton = null;
		mTapArms = null;
		mLongTapArms = null;
		// Releases the two atlases requested in the constructor by label. After Destroy the lists
		// are null, so Init or Main would throw.
		Loader.Atlas.Clear("Atlas/CommonList");
		Loader.Atlas.Clear("Atlas/SortFilter");
		IsLoadComplete = false;
	}
	
	
	/**
	 * 初期化.
	 */ 
	public void Init(string _sortKey)
	{
		mBaseList.Clear();
		// The base list is replaced by every non-null held arms item; SetBaseList can narrow it
		// afterwards.
		mBaseList = UserData.Arms.GetHoldArms(p => { return p != null; });

		// Clears pending AE player and AE binary loads before the first list build.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		mState = STATE.LIST;
		// _sortKey selects which saved sort settings this list reads and commits into.
		mSortInfo = UserData.UserSort[_sortKey];
		// The pending values start equal to the saved ones, so CheckSortChange returns false until
		// the user edits the panel.
		mNextCategory = mSortInfo.Category;
		mNextOrder = mSortInfo.Order;
		mNextElement = mSortInfo.Element;
		mNextRobot = mSortInfo.Type;
		mNextFavorite = mSortInfo.Favorite;
		mCellMode = mNextCellMode = CELL_MODE.NORMAL;
		// Forces the first StartMakeSC, called from Play, to take the rebuild path.
		mIsNew = true;
		mVisibleSortButton = true;
		
		// ソートボタンレイヤーの割り当て
		mAe[(int)AE.BASE]["TitleFont_1"] = mAtlasList["TitleFont_3"];
		// Both base layouts bind their list area and scroll bar layers to the scroll view, so
		// whichever base plays hosts the same list.
		mAe[(int)AE.BASE]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
		mAe[(int)AE.BASE]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
		
		mAe[(int)AE.BASE_COMPARE]["TitleFont_1"] = mAtlasList["TitleFont_3"];
		mAe[(int)AE.BASE_COMPARE]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
		mAe[(int)AE.BASE_COMPARE]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
		// The compare base embeds the CELL_COMPARE player as a layer, which is why Play only needs
		// to start BASE_COMPARE.
		mAe[(int)AE.BASE_COMPARE]["EquipAera"] = new AeLayerAe(mAe[(int)AE.CELL_COMPARE]);
		
		// Resets the weapon filter to ALL on every Init. This also sets mIsNew.
		SetFilterWeapon(FILTER_WEAPON.ALL);
		
		SetHintText();
		SetSelectNumText();
		
		// The canvas stays hidden until the WAIT_LOADER rebuild or StartMakeSC shows it.
		mCanvas.enabled = false;
	}
	
	
	/**
	 * アトラスとアニメの表示.
	 */
	public void Disp()
	{
		// Safe to call after Destroy, which nulls mAe; players still loading are skipped.
		if (mAe == null) {
			return;
		}
		if (mAe[(int)AE.BASE] != null) {
			mAe[(int)AE.BASE].Disp();
		}
		if (mAe[(int)AE.BASE_COMPARE] != null) {
			mAe[(int)AE.BASE_COMPARE].Disp();
		}
		if (mAe[(int)AE.SORT_BUTTON] != null) {
			mAe[(int)AE.SORT_BUTTON].Disp();
		}
		if (mAe[(int)AE.SORT] != null) {
			mAe[(int)AE.SORT].Disp();
		}
	}
	
	
	/**
	 * メイン処理.
	 */
	public void Main()
	{
		// Tap results are per call: everything from the previous Main is discarded first.
		for (int i = 0; i < (int)BUTTON.Length; ++i) {
			mTapButton[i] = false;
		}
		mTapArms = null;
		mLongTapArms = null;
		
		// The else-if chains act on at most one control per call, in the order written.
		switch (mState) {
		case STATE.LIST:
			// 武器種切り替えボタン
			if (mAeCurBase["SwitchArmsMain"].Visible == true && mAeCurBase["SwitchArmsMain"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				if (mWeapon == FILTER_WEAPON.MAIN) {
					SetFilterWeapon(FILTER_WEAPON.SUB);
				} else if (mWeapon == FILTER_WEAPON.SUB) {
					SetFilterWeapon(FILTER_WEAPON.ALL);
				} else {
					SetFilterWeapon(FILTER_WEAPON.MAIN);
				}
				
				// Loads for the outgoing list may still be running. BaseLoader is disabled, and
				// WAIT_LOADER only rebuilds once BaseLoader.IsBusy is false.
				if (BaseLoader.IsBusy) {
					BaseLoader.Enable = false;
				}

				StartMakeSC();
			
			// 武器種切り替えボタン
			} else if (mAeCurBase["SwitchArmsSub"].Visible == true && mAeCurBase["SwitchArmsSub"].Tap == true) {
				// The sub-weapon button cycles MAIN to ALL, SUB to MAIN, and ALL to SUB.
				TouchEffect.Se = "Se/sysse0008";
				if (mWeapon == FILTER_WEAPON.MAIN) {
					SetFilterWeapon(FILTER_WEAPON.ALL);
				} else if (mWeapon == FILTER_WEAPON.SUB) {
					SetFilterWeapon(FILTER_WEAPON.MAIN);
				} else {
					SetFilterWeapon(FILTER_WEAPON.SUB);
				}
				
				if (BaseLoader.IsBusy) {
					BaseLoader.Enable = false;
				}

				StartMakeSC();
				
			// ソートボタン
			} else if (mVisibleSortButton && mAe[(int)AE.SORT_BUTTON]["SortButton"].Tap == true) {
				TouchEffect.Se = "Se/sysse0002";
				// Opening the panel stops the base layout and sort button and hides the list.
				// SetUpSortAe then resets the pending values and button sprites to the saved
				// settings.
				mState = STATE.SORT;
				mAeCurBase.Stop();
				mAe[(int)AE.SORT_BUTTON].Stop();
				CloseSC();
				mAe[(int)AE.SORT].Play();
				
				SetUpSortAe();
				
				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				
			// 決定ボタン
			} else if (mAeCurBase["DecisionButton"].Tap == true) {
				// Only raises the flag; the caller reads it through TapDecide after this Main
				// call.
				mTapButton[(int)BUTTON.DECIDE] = true;
				
			// まとめてボタン
			} else if (mAeCurBase["AllCancelButton"].Tap == true) {
				mTapButton[(int)BUTTON.CANCEL] = true;

			// テーブル上のタップ
			} else if (mScrollView.IsScrolling == false && mAeCurBase["ListArea"].Tap == true) {
				if (mCellList != null && mCellList.Count >= 1) {
					for (int i = 0; i < mCellList.Count; ++i) {
						if (mCellList.ContainsKey(i) && mCellList[i] != null && mCellList[i].Ae != null && mCellList[i].Ae["TapArea"].Tap == true) {
							// Row i/2 must exist and be displayed. This keeps cells in off-screen
							// rows from taking the tap.
							if ((Compare == null || mCellList[i].Arms.DUID != Compare.DUID) && (i/CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[i/CELL_NUM_PER_LINE].IsDisp == true)) {
								mTapArms = mCellList[i];
							}
						}
					}
				}
				
			// tableのロングタップ
			} else if (mScrollView.IsScrolling == false && mAeCurBase["ListArea"].LongTap == true) {
				if (mCellList != null && mCellList.Count >= 1) {
					for (int i = 0; i < mCellList.Count; ++i) {
						if (mCellList.ContainsKey(i) && mCellList[i] != null && mCellList[i].Ae != null && mCellList[i].Ae["TapArea"].Push == true) {
							if ((Compare == null || mCellList[i].Arms.DUID != Compare.DUID) && (i/CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[i/CELL_NUM_PER_LINE].IsDisp == true)) {
								mLongTapArms = mCellList[i];
							}
						}
					}
				}

			// 比較対象のタップ
			} else if (mCompareCell != null && mCompareCell.Ae != null && mCompareCell.Ae["TapArea"].Tap == true) {
				mTapArms = mCompareCell;
			
			// 比較対象のロングタップ
			} else if (mCompareCell != null && mCompareCell.Ae != null && mCompareCell.Ae["TapArea"].LongTap == true) {
				mLongTapArms = mCompareCell;
				
			}
			break;
			
			
		case STATE.SORT:
			// キャンセルボタン
			if (mAe[(int)AE.SORT]["CancelBtn"].Tap == true) {
				TouchEffect.Se = "Se/sysse0003";
				
				// 値を戻す
				SetSort(mSortInfo.Category);
				SetSortOrder(mSortInfo.Order);
				SetFilterElement(mSortInfo.Element);
				SetFilterRobot(mSortInfo.Type);
				SetFilterFavorite(mSortInfo.Favorite);
				
				mState = STATE.LIST;
				mAe[(int)AE.SORT].Stop();
				mAeCurBase.Play();
				mAe[(int)AE.SORT_BUTTON].Play();
				
				// BaseLoader is only disabled when a rebuild will actually follow.
				if (CheckSortChange() == true && BaseLoader.IsBusy) {
					BaseLoader.Enable = false;
				}

				StartMakeSC();
				
				MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
				
			// 変更ボタン
			} else if (mAe[(int)AE.SORT]["UpdateBtn"].Tap == true) {
				TouchEffect.Se = "Se/sysse0002";
				mState = STATE.LIST;
				mAe[(int)AE.SORT].Stop();
				mAeCurBase.Play();
				mAe[(int)AE.SORT_BUTTON].Play();
				
				if (CheckSortChange() == true && BaseLoader.IsBusy) {
					BaseLoader.Enable = false;
				}
				
				StartMakeSC();
				
				MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);

			// リセットボタン
			} else if (mAe[(int)AE.SORT]["ResetBtn"].Tap == true) {
				// Reset only changes the pending values and sprites to rank, descending and no
				// filters. Nothing is committed, and the panel stays open.
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.RANK);
				SetSortOrder(SortInfo.ORDER.DESCEND);
				SetFilterElement(ELEMENT_TYPE.NONE);
				SetFilterRobot(ROBOT_TYPE.NONE);
				SetFilterFavorite(SortInfo.FAVORITE.NONE);
				
			} else if (mAe[(int)AE.SORT]["SortBtnID"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.ID);
				
			} else if (mAe[(int)AE.SORT]["SortBtnName"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.NAME);
				
			} else if (mAe[(int)AE.SORT]["SortBtnDPS"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.DPS);
				
			} else if (mAe[(int)AE.SORT]["SortBtnRank"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.RANK);
				
			} else if (mAe[(int)AE.SORT]["SortBtnRange"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetSort(SortInfo.CATEGORY.RANGE);
				
			} else if (mAe[(int)AE.SORT]["SortBtnSwitch"].Tap == true) {
				// Toggles between the two orders; any value other than ASCEND becomes ASCEND.
				TouchEffect.Se = "Se/sysse0008";
				if (mNextOrder == SortInfo.ORDER.ASCEND) {
					SetSortOrder(SortInfo.ORDER.DESCEND);
				} else {
					SetSortOrder(SortInfo.ORDER.ASCEND);
				}
				
			} else if (mAe[(int)AE.SORT]["SortElement0"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterElement(ELEMENT_TYPE.NONE);
				
			} else if (mAe[(int)AE.SORT]["SortElement1"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterElement(ELEMENT_TYPE.PHYSICAL);
				
			} else if (mAe[(int)AE.SORT]["SortElement2"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterElement(ELEMENT_TYPE.ENERGY);
				
			} else if (mAe[(int)AE.SORT]["SortElement3"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterElement(ELEMENT_TYPE.GRAVITON);
				
			} else if (mAe[(int)AE.SORT]["SortElement4"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterElement(ELEMENT_TYPE.OTHER);
				
			} else if (mAe[(int)AE.SORT]["SortType0"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterRobot(ROBOT_TYPE.NONE);
				
			} else if (mAe[(int)AE.SORT]["SortType1"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterRobot(ROBOT_TYPE.ATTACKER);
				
			} else if (mAe[(int)AE.SORT]["SortType2"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterRobot(ROBOT_TYPE.SNIPER);
				
			} else if (mAe[(int)AE.SORT]["SortType3"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterRobot(ROBOT_TYPE.ELECTRONICWAR);
				
			} else if (mAe[(int)AE.SORT]["SortType4"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterRobot(ROBOT_TYPE.TANKER);
				
			} else if (mAe[(int)AE.SORT]["StatSelect0"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterFavorite(SortInfo.FAVORITE.NONE);
				
			} else if (mAe[(int)AE.SORT]["StatSelect1"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterFavorite(SortInfo.FAVORITE.FIRST);
				
			} else if (mAe[(int)AE.SORT]["StatSelect2"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterFavorite(SortInfo.FAVORITE.SECOND);
				
			} else if (mAe[(int)AE.SORT]["StatSelect3"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterFavorite(SortInfo.FAVORITE.THIRD);
				
			} else if (mAe[(int)AE.SORT]["StatSelect4"].Tap == true) {
				TouchEffect.Se = "Se/sysse0008";
				SetFilterFavorite(SortInfo.FAVORITE.EXCEPT);
				
			}
			break;
			
		
		// ローダーの終了待ち
		case STATE.WAIT_LOADER:
			// The rebuild waits until BaseLoader reports idle, so loads for the old list cannot
			// land in the new one.
			if (BaseLoader.IsBusy == false) {
				// AEを破棄
				Loader.AePlayer.Clear();
				
				// 開放はしているから多重開放を回避
				for (int i = 0; i < mArmsInfoList.Count; ++i) {
					string atlas_label = "Atlas/ArmsList/" + mArmsInfoList[i].Arms.AID;
					Loader.Atlas atlas = Loader.Atlas.FindData(atlas_label);
					if (atlas != null && atlas.IsLoaded == false) {
						// ロードが終わっていないアトラスは破棄しておく
						Loader.Atlas.Clear(atlas_label);
					}
				}
				
				// Commits the pending settings into the shared SortInfo before SetArmsList, which
				// filters and sorts using mSortInfo.
				mIsNew = false;
				mSortInfo.Category = mNextCategory;
				mSortInfo.Order = mNextOrder;
				mSortInfo.Element = mNextElement;
				mSortInfo.Type = mNextRobot;
				mSortInfo.Favorite = mNextFavorite;
				mCellMode = mNextCellMode;
				mCanvas.enabled = true;
				
				// リスト情報クリア
				mCellList.Clear();
				mScrollView.Clear();
				mScrollView.gameObject.SetActive(true);
				mScrollView.m_ScrollRect.enabled = true;
				mScrollView.m_Scrollbar.gameObject.SetActive(true);
				mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;
				
				// リスト作成
				SetArmsList();
				
				// 所持数
				mAe[(int)AE.BASE]["Count"].String		= UserData.Arms.HOLDER_CNT + "/" + UserData.Arms.HOLDER_MAX;
				mAe[(int)AE.BASE_COMPARE]["Count"].String	= UserData.Arms.HOLDER_CNT + "/" + UserData.Arms.HOLDER_MAX;
				

				if (Compare != null) {
					// 比較用
					mCompareCell = new ArmsCell(mArmsInfoList.Count, mAe[(int)AE.CELL_COMPARE], mAtlasList, Compare);
					mCellList.Add(mArmsInfoList.Count, mCompareCell);
					
					Atlas atlasArms = null;
					Atlas atlasGirl = null;
					
					// The two atlas callbacks share the atlasArms and atlasGirl locals, so
					// whichever load arrives last completes the setup in SetUpNormalCell.
					Loader.Atlas.CreateAsync("Atlas/ArmsList/"+Compare.AID, (_single) => {
						atlasArms = _single;
						SetUpNormalCell(mAe[(int)AE.CELL_COMPARE], atlasArms, atlasGirl, Compare, (GrayOut != null && GrayOut(Compare)));
					}, true, true);
					
					if (Compare.IsTeam == true) {
						HoldGirl girl = UserData.Teams[Compare.TeamNo].Unit[Compare.TeamPos].Girl;
						if (girl != null) {
							Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+girl.GID, (_sg_atlas) => {
								atlasGirl = _sg_atlas;
								SetUpNormalCell(mAe[(int)AE.CELL_COMPARE], atlasArms, atlasGirl, Compare, (GrayOut != null && GrayOut(Compare)));
							}, true, true);
						}
					}
				}
				
				
				// MakeSCContents reads index 0 unconditionally, so it is only called when the list
				// has items.
				if (mArmsInfoList.Count <= 0) {
					// なにもない
					mAe[(int)AE.BASE]["Nothing"].String = OriginData.SysTexts["LIST_ARMS_NOTHING"];
					mAe[(int)AE.BASE_COMPARE]["Nothing"].String = OriginData.SysTexts["LIST_ARMS_NOTHING"];
				
				} else {
					mAe[(int)AE.BASE]["Nothing"].String = string.Empty;
					mAe[(int)AE.BASE_COMPARE]["Nothing"].String = string.Empty;

					UserData.Arms.NewFlagRead();	//NewFlagを既読にする
					BaseLoader.EnableGauge = false;	// ゲージ非表示
					// Starts the chain that builds every cell, from index 0 to count-1.
					MakeSCContents(0, mArmsInfoList.Count);
				}
				
				// The state returns to LIST while cell loads are still finishing; cells appear as
				// their callbacks complete.
				mState = STATE.LIST;
			}
			break;
		}
	}

	// リスト情報作成
	private void MakeSCContents(int _index, int _max)
	{
		// The item is captured before the async callbacks run. The ae and atlas locals are shared
		// by all of this call's callbacks, so each callback sees what earlier ones stored.
		HoldArms arms = mArmsInfoList[_index].Arms;		// リスト作成元
		bool gray = mArmsInfoList[_index].IsGray;		// グレーアウトするか
		AePlayer ae = null;								// AE
		Atlas atlasArms = null;							// 各部アトラス
		Atlas atlasGirl = null;							// 各部アトラス
		
		if (mCellMode == CELL_MODE.NORMAL) {
			// 通常時
			
			if ((_index % CELL_NUM_PER_LINE) == 0) {
				// 1行のAeを作る
				ScrollContent sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);
				Loader.AePlayer.CreateAsync("Ae/CommonListLine_Arms","Atlas/CommonList",(ae_line) => {
					ae = ae_line;
					sc.m_Ae = ae;
					// The row callback registers the even cell, then links any later cell of the
					// row that finished first. Either load may finish first, so both sides try to
					// link.
					mCellList.Add(_index, new ArmsCell(_index, ae, mAtlasList, arms));
					SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
					for (int i = _index+1; i < _index+CELL_NUM_PER_LINE; ++i) {
						if (mCellList.ContainsKey(i) == true) {
							// Cells whose DUID matches Compare are not linked. For example, with 3
							// items the compare cell sits at key 3, and the row built for index 2
							// would otherwise put it in its second slot.
							if (Compare == null || mCellList[i].Arms.DUID != Compare.DUID) {
								// 一列に並んだaeをもたせておく
								sc.m_Ae["ArmsList"+(i%CELL_NUM_PER_LINE+1)] = new AeLayerAe(mCellList[i].Ae);
							}
						}
					}
				});
				
				// Each item needs its arms atlas, and a girl atlas when its team slot holds a
				// girl. Every callback retries the setup with whatever has arrived so far.
				Loader.Atlas.CreateAsync("Atlas/ArmsList/"+arms.AID,(_single) => {
					atlasArms = _single;
					SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
				}, true, true);
				if (arms.IsTeam == true) {
					// 上の成長毎のチーム編成ランプ
					HoldGirl girl = UserData.Teams[arms.TeamNo].Unit[arms.TeamPos].Girl;
					if (girl != null) {
						Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+girl.GID,(_sg_atlas) => {
							atlasGirl = _sg_atlas;
							SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
						}, true, true);
					}
				}

			} else {
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_Arms","Atlas/CommonList",(ae_cell) => {
					ae = ae_cell;
					// If the row AE has not loaded yet, the link is left to the row callback,
					// which scans for later cells when it arrives.
					if (_index/CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[_index/CELL_NUM_PER_LINE].m_Ae != null) {
						// lineAEに対してつなぐ
						mScrollView.m_ScrollContents[_index/CELL_NUM_PER_LINE].m_Ae["ArmsList"+(_index%CELL_NUM_PER_LINE+1)] = new AeLayerAe(ae);
					}
					// 管理リストに登録
					mCellList.Add(_index, new ArmsCell(_index, ae, mAtlasList, arms));
					SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
				});
				Loader.Atlas.CreateAsync("Atlas/ArmsList/"+arms.AID,(_single) => {
					atlasArms = _single;
					SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
				}, true, true);
				if (arms.IsTeam == true) {
					HoldGirl girl = UserData.Teams[arms.TeamNo].Unit[arms.TeamPos].Girl;
					if (girl != null) {
						Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+girl.GID,(_sg_atlas) => {
							atlasGirl = _sg_atlas;
							SetUpNormalCell(ae, atlasArms, atlasGirl, arms, gray);
						}, true, true);
					}
				}
			}
			
		} else {
			// 装備編成時
			
			if ((_index % CELL_NUM_PER_LINE) == 0) {
				// 1行のAeを作る
				ScrollContent sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);
				Loader.AePlayer.CreateAsync("Ae/CommonListLine_ArmsCheckBox","Atlas/CommonList",(ae_line) => {
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add(_index, new ArmsCell(_index, ae, mAtlasList, arms));
					SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
					for (int i = _index+1; i < _index+CELL_NUM_PER_LINE; ++i) {
						if (mCellList.ContainsKey(i) == true) {
							if (Compare == null || mCellList[i].Arms.DUID != Compare.DUID) {
								// 一列に並んだaeをもたせておく
								sc.m_Ae["ArmsCheckList"+(i%CELL_NUM_PER_LINE+1)] = new AeLayerAe(mCellList[i].Ae);
							}
						}
					}
				});
				
				Loader.Atlas.CreateAsync("Atlas/ArmsList/"+arms.AID,(_single) => {
					atlasArms = _single;
					SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
				}, true, true);
				if (arms.IsTeam == true) {
					// 上の成長毎のチーム編成ランプ
					HoldGirl girl = UserData.Teams[arms.TeamNo].Unit[arms.TeamPos].Girl;
					if (girl != null) {
						Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+girl.GID,(_sg_atlas) => {
							atlasGirl = _sg_atlas;
							SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
						}, true, true);
					}
				}

			} else {
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_ArmsCheckBox","Atlas/CommonList",(ae_cell) => {
					ae = ae_cell;
					if (_index/CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[_index/CELL_NUM_PER_LINE].m_Ae != null) {
						// lineAEに対してつなぐ
						mScrollView.m_ScrollContents[_index/CELL_NUM_PER_LINE].m_Ae["ArmsCheckList"+(_index%CELL_NUM_PER_LINE+1)] = new AeLayerAe(ae);
					}
					// 管理リストに登録
					mCellList.Add(_index, new ArmsCell(_index, ae, mAtlasList, arms));
					SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
				});
				Loader.Atlas.CreateAsync("Atlas/ArmsList/"+arms.AID,(_single) => {
					atlasArms = _single;
					SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
				}, true, true);
				if (arms.IsTeam == true) {
					HoldGirl girl = UserData.Teams[arms.TeamNo].Unit[arms.TeamPos].Girl;
					if (girl != null) {
						Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+girl.GID,(_sg_atlas) => {
							atlasGirl = _sg_atlas;
							SetUpCheckCell(ae, atlasArms, atlasGirl, arms);
						}, true, true);
					}
				}
			}
		}
		
		
		// Recurses once per item, so the call depth equals the item count. Only load requests are
		// issued here; no cell is complete when this returns.
		if (_index+1 < _max) {
			MakeSCContents(_index+1, _max);
		}
	}
	
	// 通常用
	private void SetUpNormalCell(AePlayer _ae, Atlas _atlasAms, Atlas _atlasGirl, HoldArms _arms, bool _gray)
	{
		// Both async loads call this, in either order. It only builds the cell once the AE and the
		// arms atlas are both present and the girl atlas is present whenever the item's
		// team slot has a girl. The call that comes last does the setup, and an item with no girl
		// in its slot never waits for a girl atlas.
		if (_ae != null && _atlasAms != null && (_atlasGirl != null || _arms.IsTeam == false || UserData.Teams[_arms.TeamNo].Unit[_arms.TeamPos].Girl == null)) {
			// Uses the committed sort category, read at setup time rather than when the load was
			// requested.
			CommonCellUtils.HoldArmsCell_Setup(_arms, _ae, mAtlasList, mSortInfo.Category, _gray);
			// The first sprite of the per-item arms atlas fills the ArmsPos layer.
			_ae["ArmsPos"] = _atlasAms[0];
			if (_atlasGirl != null) {
				_ae["GirlsIcon"] = _atlasGirl[0];
			}
			_ae.Play();
		}
	}
	
	// 装備合成選択用
	private void SetUpCheckCell(AePlayer _ae, Atlas _atlasAms, Atlas _atlasGirl, HoldArms _arms)
	{
		// Uses the same readiness gate as SetUpNormalCell, so only the last arriving load performs
		// the setup.
		if (_ae != null && _atlasAms != null && (_atlasGirl != null || _arms.IsTeam == false || UserData.Teams[_arms.TeamNo].Unit[_arms.TeamPos].Girl == null)) {
			CommonCellUtils.HoldArmsCheckCell_Setup(_arms, _ae, mAtlasList, mSortInfo.Category);
			_ae["ArmsPos"] = _atlasAms[0];
			if (_atlasGirl != null) {
				_ae["GirlsIcon"] = _atlasGirl[0];
			}
			
			// 選択中か
			if (CheckList.Count > 0) {
				foreach (HoldArms check in CheckList) {
					if (check != null && _arms != null && check.DUID == _arms.DUID) {
						_ae["SelectMaterial"].Visible	= true;
						_ae["SelectFrame1"].Visible		= true;
						_ae["SelectFrame2"].Visible		= true;
						_ae["SelectFrame3"].Visible		= true;
						_ae["SelectFrame4"].Visible		= true;
						_ae["SelectFrame5"].Visible		= true;
					}
				}
			}
			
			_ae.Play();
		}
	}
	
	
	/**
	 * 再生開始.
	 */ 
	public void Play()
	{
		// Compare must be set before Play, because it decides which base becomes mAeCurBase.
		if (Compare == null) {
			mAe[(int)AE.BASE].Play();
			mAeCurBase = mAe[(int)AE.BASE];
		} else {
			mAe[(int)AE.BASE_COMPARE].Play();
			mAeCurBase = mAe[(int)AE.BASE_COMPARE];
		}
		if (mVisibleSortButton == true) {
			mAe[(int)AE.SORT_BUTTON].Play();
		}
		
		// Either starts a rebuild or redisplays the existing cells, depending on mIsNew and any
		// pending changes.
		StartMakeSC();
	}
	
	
	/**
	 * 再生停止.
	 */
	public void Stop()
	{
		// Forces LIST, so an open sort panel is abandoned without committing. The players are
		// stopped without null checks, so all five must have loaded.
		mState = STATE.LIST;
		for (int i = 0; i < (int)AE.Length; ++i) {
			mAe[i].Stop();
		}
		CloseSC();
	}
	
	
	/**
	 * 読み込み中断.
	 */
	public void StopMaking()
	{
		// Disables BaseLoader if it is busy and marks the list stale, so the next StartMakeSC
		// rebuilds from scratch.
		if (BaseLoader.IsBusy == true) {
			BaseLoader.Enable = false;
		}
		mIsNew = true;
	}
	
	
	/**
	 * ロード停止.
	 */
	public void ClearLoadTask()
	{
		// Performs the same load cleanup as the WAIT_LOADER branch, without rebuilding anything.
		Loader.AePlayer.Clear();
		
		// 解放はしているから多重開放を回避
		for (int i = 0; i < mArmsInfoList.Count; ++i) {
			string atlas_label = "Atlas/ArmsList/" + mArmsInfoList[i].Arms.AID;
			Loader.Atlas atlas = Loader.Atlas.FindData(atlas_label);
			if (atlas != null && atlas.IsLoaded == false) {
				// ロードが終わっていないアトラスは破棄しておく
				Loader.Atlas.Clear(atlas_label);
			}
		}
	}
	
	
	/**
	 * スクロールの設定.
	 */
	public void SetScrollEnable(bool _enable)
	{
		mScrollView.m_ScrollRect.enabled = _enable;
	}
	
	
	/**
	 * ベースリストの設定.
	 */
	public void SetBaseList(List<HoldArms> _base)
	{
		// A null list is ignored. The previous list object is emptied in place before the
		// reference swap, so any other holder of it sees it cleared; the new list is used at the
		// next rebuild.
		if (_base != null) {
			mBaseList.Clear();
			mBaseList = _base;
			mIsNew = true;
		}
	}
	
	
	/**
	 * 武器リストの取得.
	 */
	public List<ArmsCell> GetArmsList()
	{
		// Returns null, not an empty list, when there are no cells. Keys 0..Count-1 are read
		// directly, so every key must be present; when Compare is set, the compare cell is the
		// last entry.
		List<ArmsCell> list = null;
		if (mCellList != null && mCellList.Count > 0) {
			list = new List<ArmsCell>();
			for (int i = 0; i < mCellList.Count; ++i) {
				list.Add(mCellList[i]);
			}
		}
		
		return list;
	}
	
	public HoldArms[] GetArmsArray()
	{
		// Uses the same key rules as GetArmsList, returning each cell's arms; null when there are
		// no cells.
		HoldArms[] list = null;
		if (mCellList != null && mCellList.Count > 0) {
			list = new HoldArms[mCellList.Count];
			for (int i = 0; i < mCellList.Count; ++i) {
				list[i] = mCellList[i].Arms;
			}
		}
		
		return list;
	}
	
	
	/**
	 * クリエイトされているリストのクリア.
	 */
	public void ResetList()
	{
		// Takes effect at the next StartMakeSC, which then rebuilds instead of reusing cells.
		mIsNew = true;
	}
	
	
	/**
	 * リストの形を切り替え.
	 */
	public void SetCellMode(CELL_MODE _mode)
	{
		// Only stored here. CheckSortChange includes the cell mode, so the next StartMakeSC
		// rebuilds, and WAIT_LOADER commits the mode.
		mNextCellMode = _mode;
	}
	
	
	/**
	 * 決定/まとめてボタンの表示設定.
	 */
	public void SetVisibleBottun(BUTTON _button, bool _visible)
	{
		// Both base layouts are updated so the setting holds whichever one Play picks. Any value
		// other than DECIDE controls the cancel button.
		if (_button == BUTTON.DECIDE) {
			// 決定
			mAe[(int)AE.BASE]["DecisionButton"].Visible 		= _visible;
			mAe[(int)AE.BASE]["DecisionBtnFont"].Visible 		= _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame1"].Visible 		= _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame2"].Visible 		= _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame3"].Visible 		= _visible;
			
			mAe[(int)AE.BASE_COMPARE]["DecisionButton"].Visible 	= _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFont"].Visible 	= _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame1"].Visible 	= _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame2"].Visible 	= _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame3"].Visible 	= _visible;
			
		} else {
			// まとめて
			mAe[(int)AE.BASE]["AllCancelButton"].Visible 			= _visible;
			
			mAe[(int)AE.BASE_COMPARE]["AllCancelButton"].Visible 	= _visible;
		}
	}
	
	
	/**
	 * 武器切り替えボタンの表示設定.
	 */
	public void SetVisibleWeaponBottun(bool _visible)
	{
		// The weapon-switch buttons are only tappable in Main while SwitchArmsMain or
		// SwitchArmsSub is visible.
		mAe[(int)AE.BASE]["SwitchArmsMain"].Visible = _visible;
		mAe[(int)AE.BASE]["SwitchArmsSub"].Visible = _visible;
		mAe[(int)AE.BASE]["SwitchArmsFrame_L"].Visible = _visible;
		mAe[(int)AE.BASE]["SwitchArmsFrame_R"].Visible = _visible;
		
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsMain"].Visible = _visible;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsSub"].Visible = _visible;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsFrame_L"].Visible = _visible;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsFrame_R"].Visible = _visible;
	}
	
	
	public void SetVisibleSortButton(bool _visible)
	{
		// Read by Play and by the sort tap check in Main; an already playing sort button is not
		// stopped here.
		mVisibleSortButton = _visible;
	}
	
	
	/**
	 * 上の説明テキストの設定.
	 */
	public void SetHintText(string _text = null)
	{
		// Null or empty text hides the hint frames and text in both bases.
		if (string.IsNullOrEmpty(_text)) {
			mAe[(int)AE.BASE]["HintFrame1"].Visible = false;
			mAe[(int)AE.BASE]["HintFrame2"].Visible = false;
			mAe[(int)AE.BASE]["HintFrame3"].Visible = false;
			mAe[(int)AE.BASE]["HintText"].Visible = false;
			mAe[(int)AE.BASE]["HintText"].String = string.Empty;
			
			mAe[(int)AE.BASE_COMPARE]["HintFrame1"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["HintFrame2"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["HintFrame3"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["HintText"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["HintText"].String = string.Empty;
			
		} else {
			mAe[(int)AE.BASE]["HintFrame1"].Visible = true;
			mAe[(int)AE.BASE]["HintFrame2"].Visible = true;
			mAe[(int)AE.BASE]["HintFrame3"].Visible = true;
			mAe[(int)AE.BASE]["HintText"].Visible = true;
			mAe[(int)AE.BASE]["HintText"].String = _text;
			
			mAe[(int)AE.BASE_COMPARE]["HintFrame1"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["HintFrame2"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["HintFrame3"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["HintText"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["HintText"].String = _text;
		}
	}
	
	
	/**
	 * 選択数を表示.
	 */
	public void SetSelectNumText(int _num = -1, int _max = -1)
	{
		// A negative value for either argument hides the counter. For example, (3, 5) shows "3/5"
		// in SelectNum1, while (5, 5) or (6, 5) shows it in SelectNum2, the full-state layer.
		if (_num < 0 || _max < 0) {
			mAe[(int)AE.BASE]["SelectNum1"].Visible = false;
			mAe[(int)AE.BASE]["SelectNum2"].Visible = false;
			mAe[(int)AE.BASE]["StaSelectFrame"].Visible = false;
			mAe[(int)AE.BASE]["SelectNum1"].String = string.Empty;
			mAe[(int)AE.BASE]["SelectNum2"].String = string.Empty;
			
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["StaSelectFrame"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].String = string.Empty;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].String = string.Empty;
			
		} else if (_num >= _max) {
			// いっぱい
			mAe[(int)AE.BASE]["SelectNum1"].Visible = false;
			mAe[(int)AE.BASE]["SelectNum2"].Visible = true;
			mAe[(int)AE.BASE]["StaSelectFrame"].Visible = true;
			mAe[(int)AE.BASE]["SelectNum1"].String = string.Empty;
			mAe[(int)AE.BASE]["SelectNum2"].String = _num + "/" + _max;
			
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["StaSelectFrame"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].String = string.Empty;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].String = _num + "/" + _max;
			
		} else {
			mAe[(int)AE.BASE]["SelectNum1"].Visible = true;
			mAe[(int)AE.BASE]["SelectNum2"].Visible = false;
			mAe[(int)AE.BASE]["StaSelectFrame"].Visible = true;
			mAe[(int)AE.BASE]["SelectNum1"].String = _num + "/" + _max;
			mAe[(int)AE.BASE]["SelectNum2"].String = string.Empty;
			
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].Visible = false;
			mAe[(int)AE.BASE_COMPARE]["StaSelectFrame"].Visible = true;
			mAe[(int)AE.BASE_COMPARE]["SelectNum1"].String = _num + "/" + _max;
			mAe[(int)AE.BASE_COMPARE]["SelectNum2"].String = string.Empty;
		}
	}
	
	
	/**
	 * 決定ボタンがタップされたか.
	 */
	public bool TapDecide()
	{
		// Valid only between one Main call and the next.
		return mTapButton[(int)BUTTON.DECIDE];
	}
	
	
	/**
	 * キャンセルボタンがタップされたか.
	 */
	public bool TapCancel()
	{
		return mTapButton[(int)BUTTON.CANCEL];
	}
	
	
	/**
	 * 武器カードがタップされたか.
	 */
	public ArmsCell TapArms()
	{
		// Null when no cell was tapped during the last Main.
		return mTapArms;
	}
	
	
	/**
	 * 武器カードが長押しされたか.
	 */
	public ArmsCell LongTapArms()
	{
		return mLongTapArms;
	}
	
	
	/**
	 * ソート情報.
	 */
	private void SetSort(SortInfo.CATEGORY _sort)
	{
		// Only the pending category changes. The selected button gets its "2" sprite and the rest
		// get "1".
		mNextCategory = _sort;
		
		mAe[(int)AE.SORT]["SortBtnID"] = (_sort == SortInfo.CATEGORY.ID)?(mAtlasFilter["SortBtnID2"]):(mAtlasFilter["SortBtnID1"]);
		
		mAe[(int)AE.SORT]["SortBtnName"] = (_sort == SortInfo.CATEGORY.NAME)?(mAtlasFilter["SortBtnName2"]):(mAtlasFilter["SortBtnName1"]);
		
		mAe[(int)AE.SORT]["SortBtnDPS"] = (_sort == SortInfo.CATEGORY.DPS)?(mAtlasFilter["SortBtnDPS2"]):(mAtlasFilter["SortBtnDPS1"]);
		
		mAe[(int)AE.SORT]["SortBtnRank"] = (_sort == SortInfo.CATEGORY.RANK)?(mAtlasFilter["SortBtnRank2"]):(mAtlasFilter["SortBtnRank1"]);
		
		mAe[(int)AE.SORT]["SortBtnRange"] = (_sort == SortInfo.CATEGORY.RANGE)?(mAtlasFilter["SortBtnRange2"]):(mAtlasFilter["SortBtnRange1"]);
	}
	
	private void SetSortOrder(SortInfo.ORDER _order)
	{
		mNextOrder = _order;
		
		// ASCEND shows SortSwitch2_1 and any other order shows SortSwitch2_2.
		mAe[(int)AE.SORT]["SortBtnSwitch"] = (_order == SortInfo.ORDER.ASCEND)?(mAtlasFilter["SortSwitch2_1"]):(mAtlasFilter["SortSwitch2_2"]);
	}
	
	private void SetFilterElement(ELEMENT_TYPE _element)
	{
		// Works like SetSort: it sets the pending element and highlights exactly the matching
		// button.
		mNextElement = _element;
		
		mAe[(int)AE.SORT]["SortElement0"] = (_element == ELEMENT_TYPE.NONE)?(mAtlasFilter["SortElement0_2"]):(mAtlasFilter["SortElement0_1"]);
		
		mAe[(int)AE.SORT]["SortElement1"] = (_element == ELEMENT_TYPE.PHYSICAL)?(mAtlasFilter["SortElement1_2"]):(mAtlasFilter["SortElement1_1"]);
		
		mAe[(int)AE.SORT]["SortElement2"] = (_element == ELEMENT_TYPE.ENERGY)?(mAtlasFilter["SortElement2_2"]):(mAtlasFilter["SortElement2_1"]);
		
		mAe[(int)AE.SORT]["SortElement3"] = (_element == ELEMENT_TYPE.GRAVITON)?(mAtlasFilter["SortElement3_2"]):(mAtlasFilter["SortElement3_1"]);
		
		mAe[(int)AE.SORT]["SortElement4"] = (_element == ELEMENT_TYPE.OTHER)?(mAtlasFilter["SortElement4_2"]):(mAtlasFilter["SortElement4_1"]);
	}
	
	private void SetFilterRobot(ROBOT_TYPE _type)
	{
		// Sets the pending robot type and highlights the matching button.
		mNextRobot = _type;
		
		mAe[(int)AE.SORT]["SortType0"] = (_type == ROBOT_TYPE.NONE)?(mAtlasFilter["SortType0_2"]):(mAtlasFilter["SortType0_1"]);
		
		mAe[(int)AE.SORT]["SortType1"] = (_type == ROBOT_TYPE.ATTACKER)?(mAtlasFilter["SortType1_2"]):(mAtlasFilter["SortType1_1"]);
		
		mAe[(int)AE.SORT]["SortType2"] = (_type == ROBOT_TYPE.SNIPER)?(mAtlasFilter["SortType2_2"]):(mAtlasFilter["SortType2_1"]);
		
		mAe[(int)AE.SORT]["SortType3"] = (_type == ROBOT_TYPE.ELECTRONICWAR)?(mAtlasFilter["SortType3_2"]):(mAtlasFilter["SortType3_1"]);
		
		mAe[(int)AE.SORT]["SortType4"] = (_type == ROBOT_TYPE.TANKER)?(mAtlasFilter["SortType4_2"]):(mAtlasFilter["SortType4_1"]);
	}
	
	private void SetFilterFavorite(SortInfo.FAVORITE _fav)
	{
		// Sets the pending favorite filter and highlights the matching button.
		mNextFavorite = _fav;
		
		mAe[(int)AE.SORT]["StatSelect0"] = (_fav == SortInfo.FAVORITE.NONE)?(mAtlasFilter["SortFavorite0_2"]):(mAtlasFilter["SortFavorite0_1"]);
		
		mAe[(int)AE.SORT]["StatSelect1"] = (_fav == SortInfo.FAVORITE.FIRST)?(mAtlasFilter["SortFavorite1_2"]):(mAtlasFilter["SortFavorite1_1"]);
		
		mAe[(int)AE.SORT]["StatSelect2"] = (_fav == SortInfo.FAVORITE.SECOND)?(mAtlasFilter["SortFavorite2_2"]):(mAtlasFilter["SortFavorite2_1"]);
		
		mAe[(int)AE.SORT]["StatSelect3"] = (_fav == SortInfo.FAVORITE.THIRD)?(mAtlasFilter["SortFavorite3_2"]):(mAtlasFilter["SortFavorite3_1"]);
		
		mAe[(int)AE.SORT]["StatSelect4"] = (_fav == SortInfo.FAVORITE.EXCEPT)?(mAtlasFilter["SortFavorite4_2"]):(mAtlasFilter["SortFavorite4_1"]);
	}
	
	/// <summary>
	/// Used by SetArmsList: MAIN drops arms whose origin weapon type is SUB, SUB drops those of
	/// type MAIN, and ALL keeps both.
	/// </summary>
	private enum FILTER_WEAPON {
		MAIN,
		SUB,
		ALL,
		Length
	}
	
	private void SetFilterWeapon(FILTER_WEAPON _weapon)
	{
		mWeapon = _weapon;
		// The weapon filter lives outside SortInfo, so the list is marked stale directly.
		mIsNew = true;
		
		// Each switch button shows its "_1" sprite only when the opposite filter is active. Under
		// ALL, both show "_2".
		if (mWeapon == FILTER_WEAPON.SUB) {
			mAe[(int)AE.BASE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_1"];
			mAe[(int)AE.BASE_COMPARE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_1"];
		} else {
			mAe[(int)AE.BASE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_2"];
			mAe[(int)AE.BASE_COMPARE]["SwitchArmsMain"] = mAtlasList["SwitchArmsMain_2"];
		}
		if (mWeapon == FILTER_WEAPON.MAIN) {
			mAe[(int)AE.BASE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_1"];
			mAe[(int)AE.BASE_COMPARE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_1"];
		} else {
			mAe[(int)AE.BASE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_2"];
			mAe[(int)AE.BASE_COMPARE]["SwitchArmsSub"] = mAtlasList["SwitchArmsSub_2"];
		}
	}
	
	
	/**
	 * スクロールリスト関連の終了.
	 */
	private void CloseSC()
	{
		// Zeroing the velocity stops leftover scroll inertia, so the list does not keep moving
		// when it is shown again.
		mScrollView.m_Scrollbar.gameObject.SetActive(false);
		mScrollView.Stop();
		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}
	
	
	/**
	 * スクロールリスト関連の始め.
	 */
	private void StartMakeSC()
	{
		// The rebuild branch only hides the list and switches the state; Main performs the build
		// once BaseLoader is idle.
		if (mIsNew == true || CheckSortChange() == true) {
			mState = STATE.WAIT_LOADER;
			mScrollView.Stop();
			mCanvas.enabled = false;

		} else {
			// A missing key among 0..Count-1 also counts as an incomplete cell.
			for (int i = 0; i < mCellList.Count; ++i) {
				// A missing key, or a cell lacking its AE, atlas or arms, means a load never
				// finished. The list is then marked stale.
				if (mCellList.ContainsKey(i) == false || mCellList[i] == null || mCellList[i].Ae == null || mCellList[i].Atlas == null || mCellList[i].Arms == null) {
					// 何らかの理由で読み込んでいないセルの対策
					mIsNew = true;
					// With mIsNew now true, the recursive call takes the rebuild branch, so the
					// recursion is one level deep.
					StartMakeSC();
					return;
				}
			}
			
			// Reuses the existing cells: the canvas, scroll rect and scrollbar are shown again and
			// the scroll view resumes.
			mCanvas.enabled = true;
			
			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.m_Scrollbar.gameObject.SetActive(true);
			mScrollView.Play();
			if (Compare != null) {
				mAe[(int)AE.CELL_COMPARE].Play();
			}
		}
	}
	
	
	/**
	 * 表示するリストのステータス取得.
	 */
	private void SetArmsList()
	{
		// Builds the displayed list from mBaseList using the committed mSortInfo and the current
		// weapon filter, then sorts it.
		mArmsInfoList.Clear();
		
		foreach (var arms in mBaseList) {
			if (arms == null) {
				continue;
			}
			
			// 属性フィルター
			if (mSortInfo.Element != ELEMENT_TYPE.NONE && arms.Element != mSortInfo.Element) {
				continue;
			}
			// ロボタイプフィルター
			if (mSortInfo.Type != ROBOT_TYPE.NONE && (arms.RobotType & (1 << (int)mSortInfo.Type)) == 0) {
				continue;
			}
			// お気に入りフィルター
			if (mSortInfo.Favorite != SortInfo.FAVORITE.NONE && mSortInfo.Favorite != SortInfo.FAVORITE.EXCEPT && arms.Army != (int)mSortInfo.Favorite) {
				continue;
			}
			// お気に入りフィルター除外
			if (mSortInfo.Favorite == SortInfo.FAVORITE.EXCEPT && arms.Army > 0) {
				continue;
			}
			if (mWeapon == FILTER_WEAPON.MAIN && OriginData.Arms[arms.AID].WeaponType == WEAPON_TYPE.SUB) {
				continue;
			}
			if (mWeapon == FILTER_WEAPON.SUB && OriginData.Arms[arms.AID].WeaponType == WEAPON_TYPE.MAIN) {
				continue;
			}
			
			// GrayOut is sampled once per rebuild, so a later change to its result only shows
			// after the next rebuild.
			ArmsInfo info = new ArmsInfo(arms, GrayOut != null && GrayOut(arms));
			mArmsInfoList.Add(info);
		}
		
		// The sort button label follows the committed category; any category not listed falls
		// through to the range label.
		if (mSortInfo.Category == SortInfo.CATEGORY.ID) {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_ID"];
			
		} else if (mSortInfo.Category == SortInfo.CATEGORY.NAME) {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_NAME"];
			
		} else if (mSortInfo.Category == SortInfo.CATEGORY.DPS) {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_DPS"];
			
		} else if (mSortInfo.Category == SortInfo.CATEGORY.RANK) {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_RANK"];
			
		} else {
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_RANGE"];
		}
		
		// Non-gray items come first: a gray item gives 1 and a normal one 0, so their difference
		// orders normal items ahead.
		mArmsInfoList.Sort(
			(ArmsInfo a, ArmsInfo b) => {
				// グレーアウトしていないもの優先
				int[] check = new int[2];
				check[0] = a.IsGray == true ? 1 : 0;
				check[1] = b.IsGray == true ? 1 : 0;
				if (check[0] != check[1]) {
					return check[0] - check[1];
				}
				
				if (mSortInfo.Category == SortInfo.CATEGORY.ID) {
					if (OriginData.Arms[a.Arms.AID].SortId != OriginData.Arms[b.Arms.AID].SortId) {
						// The factor is 1 when Order's int value is 0 and -1 when it is 1, which
						// flips only the main key. For example, SortIds 10 and 4 give 6 or -6.
						// Ties fall to DUID, so the order does not depend on the input order.
						return (1-2*(int)mSortInfo.Order)*(OriginData.Arms[a.Arms.AID].SortId - OriginData.Arms[b.Arms.AID].SortId);
					}
					return a.Arms.DUID - b.Arms.DUID;
					
				} else if (mSortInfo.Category == SortInfo.CATEGORY.NAME) {
					if (OriginData.Arms[a.Arms.AID].NameSortId != OriginData.Arms[b.Arms.AID].NameSortId) {
						return (1-2*(int)mSortInfo.Order)*(OriginData.Arms[a.Arms.AID].NameSortId - OriginData.Arms[b.Arms.AID].NameSortId);
					}
					return a.Arms.DUID - b.Arms.DUID;
					
				} else if (mSortInfo.Category == SortInfo.CATEGORY.DPS) {
					// DPS is computed from the origin data and the item's Version. Ties fall to
					// the ascending SortId and then DUID, regardless of the chosen order.
					if (GameCalc.GetArmsDps(OriginData.Arms[a.Arms.AID], a.Arms.Version) != GameCalc.GetArmsDps(OriginData.Arms[b.Arms.AID], b.Arms.Version)) {
						return (1-2*(int)mSortInfo.Order)*(GameCalc.GetArmsDps(OriginData.Arms[a.Arms.AID], a.Arms.Version) - GameCalc.GetArmsDps(OriginData.Arms[b.Arms.AID], b.Arms.Version));
					}
					if (OriginData.Arms[a.Arms.AID].SortId != OriginData.Arms[b.Arms.AID].SortId) {
						return (OriginData.Arms[a.Arms.AID].SortId - OriginData.Arms[b.Arms.AID].SortId);
					}
					return a.Arms.DUID - b.Arms.DUID;
					
				} else if (mSortInfo.Category == SortInfo.CATEGORY.RANK) {
					// Rank is the main key; ties fall to the origin Icon value, SortId and DUID,
					// all ascending.
					if (a.Arms.Rank != b.Arms.Rank) {
						return (1-2*(int)mSortInfo.Order)*(a.Arms.Rank - b.Arms.Rank);
					}
					if (OriginData.Arms[a.Arms.AID].Icon != OriginData.Arms[b.Arms.AID].Icon) {
						return ((int)OriginData.Arms[a.Arms.AID].Icon - (int)OriginData.Arms[b.Arms.AID].Icon);
					}
					if (OriginData.Arms[a.Arms.AID].SortId != OriginData.Arms[b.Arms.AID].SortId) {
						return (OriginData.Arms[a.Arms.AID].SortId - OriginData.Arms[b.Arms.AID].SortId);
					}
					return a.Arms.DUID - b.Arms.DUID;
					
				} else {
					// Range sorting compares RangeMax, then Icon, Rank, SortId and DUID; only
					// RangeMax follows the chosen order.
					if (a.Arms.RangeMax != b.Arms.RangeMax) {
						return (1-2*(int)mSortInfo.Order)*(a.Arms.RangeMax - b.Arms.RangeMax);
					}
					if (OriginData.Arms[a.Arms.AID].Icon != OriginData.Arms[b.Arms.AID].Icon) {
						return ((int)OriginData.Arms[a.Arms.AID].Icon - (int)OriginData.Arms[b.Arms.AID].Icon);
					}
					if (a.Arms.Rank != b.Arms.Rank) {
						return (a.Arms.Rank - b.Arms.Rank);
					}
					if (OriginData.Arms[a.Arms.AID].SortId != OriginData.Arms[b.Arms.AID].SortId) {
						return (OriginData.Arms[a.Arms.AID].SortId - OriginData.Arms[b.Arms.AID].SortId);
					}
					return a.Arms.DUID - b.Arms.DUID;
				}
			}
		);
	}
	
	private void SetUpSortAe()
	{
		// Syncs the panel sprites with the saved settings, and in doing so resets every pending
		// value to its saved value.
		SetSort(mSortInfo.Category);
		SetSortOrder(mSortInfo.Order);
		SetFilterElement(mSortInfo.Element);
		SetFilterRobot(mSortInfo.Type);
		SetFilterFavorite(mSortInfo.Favorite);
	}
	
	
	
	private bool CheckSortChange()
	{
		// True when any pending sort, filter or cell mode differs from the committed one. The
		// weapon filter is covered by mIsNew instead.
		return (mSortInfo.Category != mNextCategory || mSortInfo.Order != mNextOrder || mSortInfo.Element != mNextElement || mSortInfo.Type != mNextRobot || mSortInfo.Favorite != mNextFavorite || mCellMode != mNextCellMode);
	}
	
	
	/// <summary>
	/// One entry in mCellList. Index equals its key, and this class always passes mAtlasList as
	/// Atlas.
	/// </summary>
	public class ArmsCell {
		public int Index;		// mCellListへの格納順
		public AePlayer Ae;		// アニメ
		public Atlas Atlas;		// 各各部アトラス
		public HoldArms Arms;	// arms情報
				
		public ArmsCell(int _index = -1, AePlayer _cell = null, Atlas _atlas = null, HoldArms _arms = null)
		{
			Index = _index;
			Ae = _cell;
			Atlas = _atlas;
			Arms = _arms;
		}
	}
	
	/// <summary>
	/// An item chosen by SetArmsList, with its gray-out result captured at rebuild time.
	/// </summary>
	public class ArmsInfo {
		public HoldArms Arms;	// arms情報
		public bool IsGray;		// グレーアウトするか
		
		public ArmsInfo(HoldArms _arms, bool _gray)
		{
			Arms = _arms;
			IsGray = _gray;
		}
	}
}
