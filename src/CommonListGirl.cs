/*
 * Shows the player's held girls as a scrolling grid of six per line on its own screen-space
 * canvas, with a sort and filter panel, and reports taps back to the owning screen. The
 * constructor starts seven asynchronous loads, and IsLoadComplete turns true only once all have
 * arrived; Init touches the loaded animations, then Play, Main each frame with Disp, Stop, and
 * finally Destroy. Sort choices made in the panel go into pending mNext fields and are committed
 * to the shared SortInfo only when the list is rebuilt. A rebuild is deferred to the WAIT_LOADER
 * state, which waits for BaseLoader to go idle. It then filters and sorts mBaseList into mGirlList
 * and creates one cell per girl in mCellList, keyed by list position, whose animation and icon
 * arrive asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/*
 * 共用リストクラス：Girl用
 */
public class CommonListGirl
{
	//-------------------------------------------------------------------------
	// 定数
	//-------------------------------------------------------------------------
	private const int SCROLL_LINE_INTERVAL = 256;    // ラインの間隔
	private const int SE_GAUGE_BLOCK_NUM = 5;    // SEゲージのブロック数
	private const int CELL_NUM_PER_LINE = 6;    // ラインあたりのセル数

	/**
	 * ステータス
	 */
	private enum STATE
	{
		LIST,           // リスト表示
		SORT,           // ソート表示
		/// <summary>
		/// Entered by StartMakeSC when the list must be rebuilt; Main stays here until BaseLoader
		/// is idle, then rebuilds and returns to LIST.
		/// </summary>
		WAIT_LOADER,    // ローダー待ち
		Length
	};

	/**
	 * リソースのロードタイプ
	 */
	private enum LOAD
	{
		ATLAS_BASE = 0,		// 土台Atlas
		ATLAS_SORT,			// ソートAtlas
		AE_BASE,			// 土台Ae
		AE_BASE_COMPARE,	// 土台Ae（比較）
		AE_CELL_COMPARE,	// セルAe（比較）
		AE_BUTTON,			// ソートボタンAe
		AE_SORT,			// ソートAe
		/// <summary>
		/// Seven slots, one per entry above; LoadCheck scans exactly this many flags, so adding a
		/// load needs both a new entry and a larger Length.
		/// </summary>
		Length = 7
	};

	/**
	 * 使用Aeの種類
	 */
	private enum AE
	{
		BASE = 0,				// 土台Ae
		BASE_COMPARE,			// 土台Ae（比較）
		/// <summary>
		/// Animation for the comparison girl's cell; Init nests it inside BASE_COMPARE's equip area
		/// instead of drawing it on its own.
		/// </summary>
		CELL_COMPARE,			// セルAe（比較）
		SORT_BUTTON,			// ソートボタンAe
		SORT,					// ソートAe
		Length
	};

	/// <summary>
	/// Public indices into mTapButton; SetVisibleBottun treats any value other than DECIDE as
	/// CANCEL.
	/// </summary>
	public enum BUTTON
	{
		DECIDE,
		CANCEL,
		Length
	};

	/// <summary>
	/// スタミナゲージの階層名
	/// </summary>
	private readonly string[] mStaminaLayerNames =
		{ "StaChip1", "StaChip2", "StaChip3", "StaChip4", "StaChip5" };

	//-------------------------------------------------------------------------
	// メンバー変数
	//-------------------------------------------------------------------------
	/**
	 * リソースロード用
	 */
	private bool[] mRecourceLoad;

	/**
	 * 共通キャンバス
	 */
	private Canvas mCanvas;

	/**
	 * ステータス
	 */
	private STATE mState;

	/**
	 * アトラス
	 */
	private Garrimex.Atlas mAtlasList;
	/// <summary>
	/// Sort and filter sprite atlas; SetSort and the other Set methods swap the panel's button
	/// images from it, so they need it loaded.
	/// </summary>
	private Garrimex.Atlas mAtlasFilter;

	/**
	 * アニメーション
	 */
	private Garrimex.AePlayer[] mAe;
	/// <summary>
	/// Whichever of BASE or BASE_COMPARE Play chose, based on whether Compare was set; Main reads
	/// its buttons, so Play must run before Main.
	/// </summary>
	private Garrimex.AePlayer mAeCurBase;

	/**
	 * リスト
	 */
	private List<HoldGirl> mBaseList;
	/// <summary>
	/// Filtered and sorted copy of mBaseList built by SetGirlList; a girl's position here equals
	/// her cell key in mCellList.
	/// </summary>
	private List<HoldGirl> mGirlList;
	/// <summary>
	/// When true, the next StartMakeSC rebuilds even if the sort settings did not change; set by
	/// Init, SetBaseList, ResetList, StopMaking and a failed cell check, and cleared by the rebuild
	/// in Main.
	/// </summary>
	private bool mIsNew;
	/// <summary>
	/// Girls drawn as selected; SetUpCell compares DUIDs only when a cell is set up, so changes
	/// show after the cells are rebuilt.
	/// </summary>
	public List<HoldGirl> CheckList { get; set; }
	/// <summary>
	/// GrayOut and GrayOutEvo are passed to cell setup, and in SetGirlList they move girls who
	/// cannot afford rank-up or evolution to the end; GrayOut wins when both are set.
	/// </summary>
	public bool GrayOut { get; set; }
	public bool GrayOutEvo { get; set; }

	/// <summary>
	/// Committed sort and filter, taken from UserData.UserSort in Init; the WAIT_LOADER step writes
	/// the pending values into this same object.
	/// </summary>
	private SortInfo mSortInfo;
	/// <summary>
	/// Pending choices from the sort panel; CheckSortChange compares them with mSortInfo to decide
	/// whether a rebuild is needed.
	/// </summary>
	private SortInfo.CATEGORY mNextCategory;
	private SortInfo.ORDER mNextOrder;
	private ROBOT_TYPE mNextType;
	private SortInfo.FAVORITE mNextFavorite;

	// 終了時に使うフラグ
	private bool[] mTapButton;
	/// <summary>
	/// Per-frame outputs: Main clears them on entry and the chosen branch may set one, which the
	/// caller reads through TapGirl and LongTapGirl.
	/// </summary>
	private GirlCell mTapGirl;
	private GirlCell mLongTapGirl;

	/**
	 * ScrollView
	 */
	private ScrollView mScrollView;
	/// <summary>
	/// Cells keyed by list index from 0 to mGirlList.Count - 1, plus the comparison cell at key
	/// mGirlList.Count when Compare is set; every loop over 0..Count-1 relies on these keys being
	/// contiguous.
	/// </summary>
	private Dictionary<int, GirlCell> mCellList;
	/// <summary>
	/// Comparison girl's cell, also stored as the last entry of mCellList; Main checks its taps
	/// separately because the list loops skip the Compare girl.
	/// </summary>
	private GirlCell mCompareCell;

	/**
	 * ソート表示中かどうか
	 */
	public bool IsSorting
	{
		// True while the sort panel is open; Main closes it only through the panel's cancel or
		// update button.
		get { return (mState == STATE.SORT); }
	}

	/**
	 * リソースがロードされているかどうか
	 */
	public bool IsLoadComplete { get; set; }

	/**
	 * 比較キャラクター
	 */
	public HoldGirl Compare { get; set; }

	//-------------------------------------------------------------------------
	// コンストラクタ・デストラクタ
	//-------------------------------------------------------------------------
	/**
	 * コンストラクタ
	 */
	public CommonListGirl()
	{
		// Builds a standalone UI canvas scaled from a 1920x1080 reference with Expand matching, so
		// the whole reference area stays on screen at any aspect ratio.
		GameObject canvas = new GameObject();
		canvas.name = "Canvas_CommonListGirl";
		mCanvas = canvas.AddComponent<Canvas>();
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;
		CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
		scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		scaler.referenceResolution = new Vector2(1920, 1080);
		scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		scaler.referencePixelsPerUnit = 100;
		GraphicRaycaster raycaster = canvas.AddComponent<GraphicRaycaster>();
		raycaster.ignoreReversedGraphics = true;
		raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		// The scroll view prefab is parented under the canvas; Init later binds its rect and
		// scrollbar drawing into the base animations.
		GameObject goScrollView = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("PkgPrefab/ScrollView/ScrollView"));
		goScrollView.name = "ScrollView";
		Garrimex.UnityEx.SetParent(goScrollView, canvas);
		goScrollView.transform.localPosition = Vector3.zero;
		mScrollView = goScrollView.GetComponent<ScrollView>();

		// A dedicated orthographic camera renders only the UI layer; depth 60 with depth-only
		// clearing draws it after cameras of lower depth without wiping their image.
		Camera camera = canvas.AddComponent<Camera>();
		camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		Dalrenex.Utility.SetLayerAll(canvas, LayerMask.NameToLayer("UI"));
		camera.depth = 60;
		camera.clearFlags = CameraClearFlags.Depth;
		camera.orthographic = true;
		camera.nearClipPlane = -1.0f;
		camera.farClipPlane = 1.0f;
		camera.orthographicSize = 1;
		mCanvas.worldCamera = camera;
		mCanvas.planeDistance = 0;

		// リソースロード
		IsLoadComplete = false;
		// One flag per LOAD entry; each load callback sets its own flag and calls LoadCheck, so
		// the order in which loads complete does not matter.
		mRecourceLoad = new bool[(int)LOAD.Length];

		mAe = new Garrimex.AePlayer[(int)AE.Length];

		// atlas
		Loader.Atlas.CreateAsync("Atlas/CommonList", delegate (Garrimex.Atlas atlas)
		{
			mAtlasList = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
			LoadCheck();
		}, false, false);
		Loader.Atlas.CreateAsync("Atlas/SortFilter", delegate (Garrimex.Atlas atlas)
		{
			mAtlasFilter = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_SORT] = true;
			LoadCheck();
		}, false, false);

		// ae
		Loader.AePlayer.CreateAsync("Ae/CommonList", "Atlas/CommonList", delegate (Garrimex.AePlayer ae)
		{
			mAe[(int)AE.BASE] = ae;
			mRecourceLoad[(int)LOAD.AE_BASE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListEquip", "Atlas/CommonList", delegate (Garrimex.AePlayer ae)
		{
			mAe[(int)AE.BASE_COMPARE] = ae;
			mRecourceLoad[(int)LOAD.AE_BASE_COMPARE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListCell_EventGirls", "Atlas/CommonList", delegate (Garrimex.AePlayer ae)
		{
			mAe[(int)AE.CELL_COMPARE] = ae;
			mRecourceLoad[(int)LOAD.AE_CELL_COMPARE] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListSort", "Atlas/CommonList", delegate (Garrimex.AePlayer ae)
		{
			mAe[(int)AE.SORT_BUTTON] = ae;
			mRecourceLoad[(int)LOAD.AE_BUTTON] = true;
			LoadCheck();
		});
		// ソート条件
		Loader.AePlayer.CreateAsync("Ae/SortFilter_Girls", "Atlas/SortFilter", delegate (Garrimex.AePlayer ae)
		{
			mAe[(int)AE.SORT] = ae;
			mRecourceLoad[(int)LOAD.AE_SORT] = true;
			LoadCheck();
		});

		mAeCurBase = null;

		// GrayOut
		GrayOut = false;
		GrayOutEvo = false;

		// 終了時に使うフラグ
		mTapButton = new bool[(int)BUTTON.Length];
		mTapGirl = null;
		mLongTapGirl = null;

		// 各種インスタンス化
		mBaseList = new List<HoldGirl>();
		mGirlList = new List<HoldGirl>();
		// Nine is only the starting capacity, not a limit on selected girls.
		CheckList = new List<HoldGirl>(9);
		mCellList = new Dictionary<int, GirlCell>();
		
		// Null until Init fetches the sort settings; Disp checks for that, but Main's sort branch
		// and SetGirlList assume Init has run.
		mSortInfo = null;
	}

	/**
	 * ロード監視
	 */
	private void LoadCheck()
	{
		// Recomputes completion from scratch on every callback, true only when all seven flags are
		// set, so the owner can poll IsLoadComplete before calling Init.
		bool ret = true;
		for (int i = 0; i < (int)LOAD.Length; i++)
		{
			if (mRecourceLoad[i] == false)
			{
				ret = false;
			}
		}

		IsLoadComplete = ret;
	}

	/**
	 * デストラクタ
	 */
	public void Destroy()
	{
		// スクロールビューのクリア
		if (mScrollView != null)
		{
			// Tears down the scroll view contents, then the canvas object holding it, then the
			// five shared animations; each member step is skipped once that member is null.
			mScrollView.Clear();
			mScrollView = null;
		}

		// キャンバスの消去
		if (mCanvas != null)
		{
			GameObject.Destroy(mCanvas.gameObject);
			mCanvas = null;
		}

		// Ae解放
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
		// 配列系初期化
		if (mBaseList != null)
		{
			mBaseList.Clear();
			mBaseList = null;
		}
		if (mGirlList != null)
		{
			mGirlList.Clear();
			mGirlList = null;
		}
		if (this.CheckList != null)
		{
			this.CheckList.Clear();
			this.CheckList = null;
		}
		if (mCellList != null)
		{
			// Only the cells' references to their animations are dropped here; these players are
			// not passed to Delete the way the mAe entries are.
			for (int i = 0; i < mCellList.Count; ++i)
			{
				if (this.mCellList.ContainsKey(i) && this.mCellList[i] != null &&
					this.mCellList[i].Ae != null)
				{
					this.mCellList[i].Ae = null;
				}
			}
			mCellList.Clear();
			mCellList = null;
		}

		mAtlasList = null;
		mAtlasFilter = null;
		Compare = null;

		mRecourceLoad = null;
		mAeCurBase = null;
		mCompareCell = null;
		mSortInfo = null;
		mTapButton = null;
		mTapGirl = null;
		mLongTapGirl = null;

		// ロード解放
		Loader.Atlas.Clear("Atlas/CommonList");
		Loader.Atlas.Clear("Atlas/SortFilter");

		IsLoadComplete = false;
	}

	/**
	 * 初期化
	 * ソートの取得はAccess.UserData.GetSort("キー名")でやること
	 */
	public void Init(string _sortKey)
	{
		// 配列クリア
		mBaseList.Clear();

		// リストの初期化
		mBaseList = UserData.Girls.GetHoldGirl(delegate (HoldGirl a)
		{
			// Takes every non-null held girl; this replaces any list given earlier through
			// SetBaseList, and the Clear above empties that earlier list object too.
			return (a != null);
		});

		// ロードがされていないデータと再生された配置ファイルを除去
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		// フラグ初期化
		mState = STATE.LIST;
		// Pending values start equal to the committed ones, so CheckSortChange is false until the
		// panel changes something, and mIsNew makes the first Play rebuild anyway.
		mSortInfo = UserData.UserSort[_sortKey];
		mNextCategory = mSortInfo.Category;
		mNextOrder = mSortInfo.Order;
		mNextType = mSortInfo.Type;
		mNextFavorite = mSortInfo.Favorite;
		mIsNew = true;

		// セルAeの作成
		mAe[(int)AE.BASE]["SwitchArmsMain"].Visible = false;
		mAe[(int)AE.BASE]["SwitchArmsSub"].Visible = false;
		mAe[(int)AE.BASE]["SwitchArmsFrame_L"].Visible = false;
		mAe[(int)AE.BASE]["SwitchArmsFrame_R"].Visible = false;
		// ListArea and ScrollBar delegate their drawing to the scroll view, so the list appears
		// where these layers sit; both bases get the same bindings so Play can pick either.
		mAe[(int)AE.BASE]["ListArea"] =
			new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollRect));
		mAe[(int)AE.BASE]["ScrollBar"] =
			new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollbar));

		mAe[(int)AE.BASE_COMPARE]["SwitchArmsMain"].Visible = false;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsSub"].Visible = false;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsFrame_L"].Visible = false;
		mAe[(int)AE.BASE_COMPARE]["SwitchArmsFrame_R"].Visible = false;
		mAe[(int)AE.BASE_COMPARE]["ListArea"] =
			new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollRect));
		mAe[(int)AE.BASE_COMPARE]["ScrollBar"] =
			new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollbar));
		// The comparison cell animation is nested inside the compare base, which is why Disp never
		// draws CELL_COMPARE directly.
		mAe[(int)AE.BASE_COMPARE]["EquipAera"] = new Garrimex.AeLayerAe(mAe[(int)AE.CELL_COMPARE]);

		// 表示位置を初期化しておく
		SetHintText();
		SetSelectNumText();

		// 非表示
		mCanvas.enabled = false;
	}

	/// <summary>
	/// 描画.
	/// </summary>
	public void Disp()
	{
		// 最大スタミナチップ数のチェック
		if (this.mSortInfo != null &&
			this.mSortInfo.Category == SortInfo.CATEGORY.SE &&
			mCellList != null && mCellList.Count >= 1)
		{
			// Stamina chips are refreshed only when sorting by SE. For each non-compare cell on a
			// displayed line, chip n (1 to 5) shows when Stamina is at least n; with Stamina 3,
			// StaChip1 to StaChip3 show and StaChip4 and StaChip5 hide.
			for (int i = 0; i < mCellList.Count; ++i)
			{
				if (this.mCellList.ContainsKey(i) && this.mCellList[i] != null &&
					this.mCellList[i].Ae != null)
				{
					// 比較中のキャラ以外
					if (this.Compare == null ||
						this.mCellList[i].Girl.DUID != this.Compare.DUID)
					{
						// 表示されているエリアのみ処理
						if (i / CommonListGirl.CELL_NUM_PER_LINE <
								mScrollView.m_ScrollContents.Count &&
							mScrollView.m_ScrollContents[i / CommonListGirl.CELL_NUM_PER_LINE].IsDisp)
						{
							for (int n = 0; n < mStaminaLayerNames.Length; n++)
							{
								mCellList[i].Ae[mStaminaLayerNames[n]].Visible =
									mCellList[i].Girl.Stamina >= (n + 1);
							}
						}
					}
				}
			}
		}

		// 比較中のキャラ
		int lastIndex = mCellList.Count - 1;
		// The comparison cell sits at the last key and is on no scroll line, so its chips are
		// refreshed whenever it holds the Compare girl, regardless of category or scrolling.
		if (this.Compare != null )
		{
			if (this.mCellList.ContainsKey(lastIndex) && this.mCellList[lastIndex] != null &&
				this.mCellList[lastIndex].Ae != null &&
				this.mCellList[lastIndex].Girl.DUID == this.Compare.DUID)
			{
				for (int n = 0; n < mStaminaLayerNames.Length; n++)
				{
					mCellList[lastIndex].Ae[mStaminaLayerNames[n]].Visible =
						mCellList[lastIndex].Girl.Stamina >= (n + 1);
				}
			}
		}

		if (mAe == null)
			return;

		// Each player is drawn if present, in a fixed order: both bases, then the sort button,
		// then the sort panel.
		if (mAe[(int)AE.BASE] != null) mAe[(int)AE.BASE].Disp();
		if (mAe[(int)AE.BASE_COMPARE] != null) mAe[(int)AE.BASE_COMPARE].Disp();

		if (mAe[(int)AE.SORT_BUTTON] != null) mAe[(int)AE.SORT_BUTTON].Disp();
		if (mAe[(int)AE.SORT] != null) mAe[(int)AE.SORT].Disp();
	}

	/**
	 * メイン
	 */
	public void Main()
	{
		// リストリセット
		for (int i = 0; i < mTapButton.Length; i++)
		{
			// Outputs describe only this frame: they are cleared on entry, so the owner must read
			// TapDecide, TapCancel, TapGirl and LongTapGirl after Main and before the next call.
			mTapButton[i] = false;
		}
		mTapGirl = null;
		mLongTapGirl = null;

		// In LIST the else-if chain handles at most one input per frame, in priority order: sort
		// button, decide, cancel, cell tap, cell long tap, then the comparison cell.
		switch (mState)
		{
			// リスト表示
			case STATE.LIST:
				// ソート切り替え
				if (mAe[(int)AE.SORT_BUTTON]["SortButton"].Tap ==
					true)
				{
					TouchEffect.Se = "Se/sysse0002";

					// Opening the panel stops the list and button animations and hides the canvas,
					// then SetUpSortAe loads the committed settings into the panel.
					mState = STATE.SORT;
					mAeCurBase.Stop();
					mAe[(int)AE.SORT_BUTTON].Stop();
					CloseSC();
					mAe[(int)AE.SORT].Play();
					SetUpSortAe();

					MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				}
				// 決定ボタン
				else if (mAeCurBase["DecisionButton"].Tap == true)
				{
					mTapButton[(int)BUTTON.DECIDE] = true;
				}
				// キャンセルボタン
				else if (mAeCurBase["AllCancelButton"].Tap == true)
				{
					mTapButton[(int)BUTTON.CANCEL] = true;
				}
				// キャラのタップ
				else if (mScrollView.IsScrolling == false &&
						 mAeCurBase["ListArea"].Tap == true)
				{
					if (mCellList != null && mCellList.Count >= 1)
					{
						// Cell taps count only while the scroll view is still. Every cell is
						// checked and the last match wins; a cell's line is index / 6 and must be
						// displayed, so index 13 needs m_ScrollContents[2].IsDisp.
						for (int index = 0; index < mCellList.Count; ++index)
						{
							if (this.mCellList.ContainsKey(index) && this.mCellList[index] != null &&
								this.mCellList[index].Ae != null && this.mCellList[index].Ae["TapArea"].Tap == true)
							{
								// 比較中のキャラ以外
								if (this.Compare == null ||
									this.mCellList[index].Girl.DUID != this.Compare.DUID)
								{
									// 表示されているエリアのみ処理
									if (index / CommonListGirl.CELL_NUM_PER_LINE <
											mScrollView.m_ScrollContents.Count &&
										mScrollView.m_ScrollContents[index / CommonListGirl.CELL_NUM_PER_LINE].IsDisp)
									{
										mTapGirl = mCellList[index];
									}
								}
							}
						}
					}
				}
				// ロングタッチ（詳細用）
				else if (this.mScrollView.IsScrolling == false &&
						 this.mAeCurBase["ListArea"].LongTap == true)
				{
					// Long taps use the same visibility and compare-girl filtering as plain taps.
					if (this.mCellList != null && this.mCellList.Count >= 1)
					{
						for (int i = 0; i < this.mCellList.Count; ++i)
						{
							if (this.mCellList.ContainsKey(i) && this.mCellList[i] != null &&
								this.mCellList[i].Ae != null && this.mCellList[i].Ae["TapArea"].LongTap == true)
							{
								// 比較中のキャラ以外
								if (this.Compare == null ||
									this.mCellList[i].Girl.DUID != this.Compare.DUID)
								{
									// 表示されているエリアのみ処理
									if (i / CommonListGirl.CELL_NUM_PER_LINE <
											this.mScrollView.m_ScrollContents.Count &&
										this.mScrollView.m_ScrollContents[i / CommonListGirl.CELL_NUM_PER_LINE].IsDisp)
									{
										this.mLongTapGirl = this.mCellList[i];
									}
								}
							}
						}
					}
				}
				// 比較キャラ
				else if (this.mCompareCell != null &&
						 this.mCompareCell.Ae != null &&
						 this.mCompareCell.Ae["TapArea"].Tap == true)
				{
					// The comparison cell is checked only after both list checks, so a frame where
					// ListArea was tapped never reaches it, even if no list cell matched.
					this.mTapGirl = this.mCompareCell;
				}
				// 比較キャラ（ロングタッチ、詳細用）
				else if (this.mCompareCell != null &&
						 this.mCompareCell.Ae != null &&
						 this.mCompareCell.Ae["TapArea"].LongTap == true)
				{
					this.mLongTapGirl = this.mCompareCell;
				}
				break;

			// ソートフィルター表示
			case STATE.SORT:
				// 戻る
				if (mAe[(int)AE.SORT]["CancelBtn"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0003";

					// キャンセル
					SetSort(mSortInfo.Category);
					SetSortOrder(mSortInfo.Order);
					SetFilterType(mSortInfo.Type);
					SetFilterFavorite(mSortInfo.Favorite);

					mState = STATE.LIST;
					mAe[(int)AE.SORT].Stop();
					mAeCurBase.Play();
					mAe[(int)AE.SORT_BUTTON].Play();
					// ロード中に更新したら、ロード停止して再描画
					if (CheckSortChange() == true &&
						BaseLoader.IsBusy == true)
					{
						BaseLoader.Enable = false;
					}
					StartMakeSC();

					MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
				}

				// 決定
				else if (mAe[(int)AE.SORT]["UpdateBtn"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0002";

					// Update keeps the pending choices. If they differ and BaseLoader is still
					// busy with the old list, it is disabled before StartMakeSC switches to
					// WAIT_LOADER, which waits for IsBusy to clear.
					mState = STATE.LIST;
					mAe[(int)AE.SORT].Stop();
					mAeCurBase.Play();
					mAe[(int)AE.SORT_BUTTON].Play();
					// ロード中に更新したら、ロード停止して再描画
					if (CheckSortChange() == true &&
						BaseLoader.IsBusy == true)
					{
						BaseLoader.Enable = false;
					}
					StartMakeSC();

					MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
				}

				// リセット
				else if (mAe[(int)AE.SORT]["ResetBtn"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					// Reset only sets the pending choices to level, descending, no type and no
					// formation filter; the panel stays open and nothing is committed until
					// Update.
					SetSort(SortInfo.CATEGORY.LEVEL);
					SetSortOrder(SortInfo.ORDER.DESCEND);
					SetFilterType(ROBOT_TYPE.NONE);
					SetFilterFavorite(SortInfo.FAVORITE.NONE);
				}

				// IDソート
				else if (mAe[(int)AE.SORT]["SortBtnID"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.ID);
				}

				// 名前でソート
				else if (mAe[(int)AE.SORT]["SortBtnName"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.NAME);
				}

				// レベルでソート
				else if (mAe[(int)AE.SORT]["SortBtnLV"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.LEVEL);
				}

				// ランクでソート
				else if (mAe[(int)AE.SORT]["SortBtnRank"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.RANK);
				}

				// タイプでソート
				else if (mAe[(int)AE.SORT]["SortBtnType"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.TYPE);
				}

				// スタミナでソート
				else if (mAe[(int)AE.SORT]["SortBtnSE"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					SetSort(SortInfo.CATEGORY.SE);
				}

				// 昇降切替
				else if (mAe[(int)AE.SORT]["SortBtnSwitch"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";

					// Flips the pending order: ASCEND becomes DESCEND and any other value becomes
					// ASCEND.
					SetSortOrder(mNextOrder == SortInfo.ORDER.ASCEND ?
						SortInfo.ORDER.DESCEND : SortInfo.ORDER.ASCEND);
				}

				// 絞り込みタイプ
				else if (mAe[(int)AE.SORT]["SortType0"].Tap == true)
				{
					// Type and formation buttons each select one pending filter value, and the Set
					// methods swap the images so the chosen button shows its selected sprite.
					TouchEffect.Se = "Se/sysse0008";
					SetFilterType(ROBOT_TYPE.NONE);
				}
				else if (mAe[(int)AE.SORT]["SortType1"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterType(ROBOT_TYPE.ATTACKER);
				}
				else if (mAe[(int)AE.SORT]["SortType2"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterType(ROBOT_TYPE.SNIPER);
				}
				else if (mAe[(int)AE.SORT]["SortType3"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterType(ROBOT_TYPE.ELECTRONICWAR);
				}
				else if (mAe[(int)AE.SORT]["SortType4"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterType(ROBOT_TYPE.TANKER);
				}

				// 絞り込み布陣
				else if (mAe[(int)AE.SORT]["StatSelect0"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterFavorite(SortInfo.FAVORITE.NONE);
				}
				else if (mAe[(int)AE.SORT]["StatSelect1"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterFavorite(SortInfo.FAVORITE.FIRST);
				}
				else if (mAe[(int)AE.SORT]["StatSelect2"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterFavorite(SortInfo.FAVORITE.SECOND);
				}
				else if (mAe[(int)AE.SORT]["StatSelect3"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterFavorite(SortInfo.FAVORITE.THIRD);
				}
				else if (mAe[(int)AE.SORT]["StatSelect4"].Tap == true)
				{
					TouchEffect.Se = "Se/sysse0008";
					SetFilterFavorite(SortInfo.FAVORITE.EXCEPT);
				}
				break;

			// Loader待ち
			case STATE.WAIT_LOADER:
				// Nothing happens until BaseLoader reports idle; Main rechecks this on every call.
				if (BaseLoader.IsBusy == false)
				{
					// 背景Ae手動クリア
					Loader.AePlayer.Clear();
					Loader.AeBinary.Clear(true);

					mIsNew = false;
					// Only here do pending settings become committed, written into the SortInfo
					// object fetched in Init; after this CheckSortChange returns false.
					mSortInfo.Category = mNextCategory;
					mSortInfo.Order = mNextOrder;
					mSortInfo.Type = mNextType;
					mSortInfo.Favorite = mNextFavorite;

					// ロードが完了していたら生成
					mCanvas.enabled = true;
					// Old cells and scroll lines are discarded before new ones are keyed from 0,
					// since Dictionary.Add throws on a key that already exists.
					mCellList.Clear();
					mScrollView.Clear();
					mScrollView.gameObject.SetActive(true);
					mScrollView.m_ScrollRect.enabled = true;
					mScrollView.m_Scrollbar.gameObject.SetActive(true);
					// スクロールの移動が引き継がれないように
					mScrollView.m_ScrollRect.verticalNormalizedPosition = 1;

					// Filters and sorts into mGirlList using the just-committed settings, then
					// shows held count over maximum in both bases.
					SetGirlList();
					mAe[(int)AE.BASE]["Count"].String = UserData.Girls.HOLDER_CNT + "/" + UserData.Girls.HOLDER_MAX;
					mAe[(int)AE.BASE_COMPARE]["Count"].String = UserData.Girls.HOLDER_CNT + "/" + UserData.Girls.HOLDER_MAX;

					if(Compare != null)
					{
						// The comparison cell takes key mGirlList.Count, right after the last list
						// cell, which is where Disp's lastIndex and GetGirlsArray find it. Its
						// icon loads separately, and the cell animation is set up and played only
						// when that icon arrives; GirlsIcon holds an empty layer until then.
						mCompareCell = new GirlCell(mGirlList.Count, mAe[(int)AE.CELL_COMPARE], mAtlasList, Compare);
						mCellList.Add(mGirlList.Count, mCompareCell);

						Garrimex.Atlas atlasGirl = null;
						// 比較ステータスはアイコンが取れたら描画
						mAe[(int)AE.CELL_COMPARE]["GirlsIcon"] = new Garrimex.AeLayer();
						Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + Compare.GID, delegate (Garrimex.Atlas _single)
						{
							atlasGirl = _single;
							CommonCellUtils.EventGirlCell_Setup(Compare, mAe[(int)AE.CELL_COMPARE], mAtlasList);
							mAe[(int)AE.CELL_COMPARE]["GirlsIcon"] = atlasGirl[0];
							mAe[(int)AE.CELL_COMPARE].Play();
						}, true, true);
					}
					
					// With no girls the nothing text is shown and no cells are built; otherwise
					// MakeSCContents starts the loads for indices 0 to Count - 1.
					if (this.mGirlList.Count <= 0)
					{
						mAe[(int)AE.BASE]["Nothing"].String = OriginData.SysTexts["LIST_GIRL_NOTHING"];
						mAe[(int)AE.BASE_COMPARE]["Nothing"].String = OriginData.SysTexts["LIST_GIRL_NOTHING"];
					}
					else
					{
						mAe[(int)AE.BASE]["Nothing"].String = string.Empty;
						mAe[(int)AE.BASE_COMPARE]["Nothing"].String = string.Empty;
						UserData.Girls.NewFlagRead();
						BaseLoader.EnableGauge = false;
						MakeSCContents(0, mGirlList.Count);
					}

					// State returns to LIST while cell loads are still in flight; cells appear as
					// their callbacks complete.
					mState = STATE.LIST;
				}
				break;
		}
	}

	/// <summary>
	/// Starts the loads for the cell at _index, then recurses to _index + 1 until _max, so
	/// recursion depth grows with the number of girls. Each girl needs two asynchronous results,
	/// her animation and icon atlas. Both callbacks write into the shared locals ae and atlas and
	/// call SetUpCell, which acts only once both are present, so whichever arrives second completes
	/// the setup. An index with index % 6 == 0 creates a new scroll line whose own animation also
	/// serves as that first cell.
	/// </summary>
	private void MakeSCContents(int _index, int _max)
	{
		// 要素取得
		HoldGirl girl = mGirlList[_index];
		Garrimex.AePlayer ae = null;
		Garrimex.Atlas atlas = null;

		// A null entry stops the recursion, so girls after it get no cells.
		if (girl != null)
		{
			// 前に挿入
			if (_index % 6 == 0)
			{
				// The line is added to the scroll view at once, before its animation loads, so
				// later cell callbacks can find it by index / 6 but may still see its m_Ae as
				// null.
				ScrollContent sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);

				Loader.AePlayer.CreateAsync("Ae/CommonListLine_Girls", "Atlas/CommonList", delegate (Garrimex.AePlayer ae_line)
				{
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add(_index, new GirlCell(_index, ae, mAtlasList, girl));

					SetUpCell(ae, atlas, girl);
					for (int i = _index + 1; i < _index + 6; i++)
					{
						if (mCellList.ContainsKey(i))
						{
							if (Compare == null || mCellList[i].Girl.DUID != Compare.DUID)
							{
								sc.m_Ae["GirlsList" + ((i % 6) + 1)] = new Garrimex.AeLayerAe(mCellList[i].Ae);
							}
						}
					}
				});
				Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + girl.GID, delegate (Garrimex.Atlas _single)
				{
					atlas = _single;
					SetUpCell(ae, atlas, girl);
				}, true, true);
			}
			else // AddByIndex
			{
				// セルの生成
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_Girls", "Atlas/CommonList", delegate (Garrimex.AePlayer ae_cell)
				{
					ae = ae_cell;

					// If the line's animation is already there, the cell links itself now;
					// otherwise the line callback links it later, so the link is made whichever
					// load finishes first.
					if (_index / 6 < mScrollView.m_ScrollContents.Count &&
						mScrollView.m_ScrollContents[_index / 6].m_Ae != null)
						mScrollView.m_ScrollContents[_index / 6].m_Ae["GirlsList" + ((_index % 6) + 1)] = new Garrimex.AeLayerAe(ae);

					mCellList.Add(_index, new GirlCell(_index, ae, mAtlasList, girl));

					SetUpCell(ae, atlas, girl);
				});
				Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + girl.GID, delegate (Garrimex.Atlas _single)
				{
					atlas = _single;
					SetUpCell(ae, atlas, girl);
				}, true, true);
			}

			// 途中
			if (_index + 1 < _max)
			{
				MakeSCContents(_index + 1, _max);
			}
		}
	}

	/// <summary>
	/// Finishes one cell once both its animation and icon atlas exist; of the two calls from the
	/// load callbacks, the first finds one of them null and does nothing. It applies the committed
	/// sort category and the gray-out flags, puts the icon atlas's first sprite in GirlsIcon, marks
	/// the cell selected when its DUID is in CheckList, then plays it.
	/// </summary>
	private void SetUpCell(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, HoldGirl _girl)
	{
		if (_ae != null && _atlas != null)
		{
			CommonCellUtils.GirlCell_Setup(_girl, _ae, mAtlasList, mSortInfo.Category, GrayOut, GrayOutEvo);

			_ae["GirlsIcon"] = _atlas[0];

			if (CheckList.Count > 0)
			{
				foreach(HoldGirl _check in CheckList)
				{
					if (_check != null && _girl != null)
					{
						if (_check.DUID == _girl.DUID)
						{
							_ae["SelectMaterial"].Visible = true;
							_ae["SelectFrame"].Visible = true;
							break;
						}
					}
				}
			}

			_ae.Play();
		}
	}

	/**
	 * 使用前に呼ぶ
	 */
	public void Play()
	{
		// Chooses the base by whether Compare is set at this moment, so Compare must be assigned
		// before Play; StartMakeSC then either reuses the existing cells or schedules a rebuild.
		if (Compare == null)
		{
			mAe[(int)AE.BASE].Play();
			mAeCurBase = mAe[(int)AE.BASE];
		}
		else
		{
			mAe[(int)AE.BASE_COMPARE].Play();
			mAeCurBase = mAe[(int)AE.BASE_COMPARE];
		}
		mAe[(int)AE.SORT_BUTTON].Play();

		StartMakeSC();
	}

	/**
	 * 使用後に呼ぶ
	 */
	public void Stop()
	{
		// 状態リセット
		mState = STATE.LIST;

		// あとはAe消すだけ
		for (int i = 0; i < mAe.Length; i++)
		{
			// Every slot in mAe is stopped, so all five animations must have loaded. Cells are
			// kept, so the next Play can reuse them when nothing forced a rebuild.
			mAe[i].Stop();
		}

		// スクロールビューもクリア
		CloseSC();
	}

	/**
	 * リストの生成を止める
	 */
	public void StopMaking()
	{
		// Disables a busy loader and marks the list for a full rebuild on the next StartMakeSC,
		// since its cells may be incomplete.
		if (BaseLoader.IsBusy == true)
		{
			BaseLoader.Enable = false;
		}

		mIsNew = true;
	}

	public void ClearLoadTask()
	{
		// Clears AePlayer loads, then for each listed girl removes an icon atlas entry that was
		// requested but has not finished loading; loaded icons are left.
		Loader.AePlayer.Clear();
		// テキスト乗っていない画像を解放
		// ローダで遅延させているので、アトラスが残ることがある
		for(int i = 0; i < mGirlList.Count; ++i)
		{
			string name = "Atlas/GirlsHex/" + mGirlList[i].GID;
			Loader.Atlas atlas = Loader.Atlas.FindData(name);
			if (atlas != null &&
				atlas.IsLoaded == false)
			{
				Loader.Atlas.Clear(name);
			}
		}
	}

	/**
	 * スクロールの使用可能、不可能の切り替え
	 */
	public void SetScrollEnable(bool _enable)
	{
		// Only toggles scroll dragging; StartMakeSC and the rebuild in Main turn it back on.
		mScrollView.m_ScrollRect.enabled = _enable;
	}

	/**
	 * ベースリスト変更
	 */
	public void SetBaseList(List<HoldGirl> _base)
	{
		// A null list is ignored; otherwise the current list object is emptied before being
		// replaced and a rebuild is flagged.
		if (_base != null)
		{
			mBaseList.Clear();
			mBaseList = _base;
			mIsNew = true;
		}
	}

	/**
	 * キャラリスト取得
	 */
	public List<GirlCell> GetGirlList(System.Predicate<GirlCell> match)
	{
		List<GirlCell> _ret = new List<GirlCell>();
		if (mCellList != null &&
			mCellList.Count > 0)
		{
			// Walks keys 0 to Count - 1, so results come in list order and include the comparison
			// cell last when present; match is called once per cell.
			for (int i = 0; i < mCellList.Count; ++i)
			{
				if (match(mCellList[i]) == true)
				{
					_ret.Add(mCellList[i]);
				}
			}
		}
		return _ret;
	}

	/**
	 * キャラリスト配列取得
	 */
	public HoldGirl[] GetGirlsArray()
	{
		// Returns null, not an empty array, when there are no cells.
		HoldGirl[] _ret = null;
		if (this.mCellList != null &&
			this.mCellList.Count > 0)
		{
			_ret = new HoldGirl[this.mCellList.Count];
			for (int i = 0; i < this.mCellList.Count; ++i)
			{
				_ret[i] = this.mCellList[i].Girl;
			}
		}
		return _ret;
	}

	/**
	 * リストをリセットする（キャラが編集された際に使用）
	 */
	public void ResetList()
	{
		// Only flags the list; the rebuild happens on the next StartMakeSC, from Play or a sort
		// update.
		mIsNew = true;
	}

	/// <summary>
	/// 共通ボタンの可視の変更
	/// </summary>
	public void SetVisibleBottun(BUTTON _button, bool _visible)
	{
		// Applied to both bases so the setting holds whichever one Play chose.
		if (_button == BUTTON.DECIDE)
		{
			mAe[(int)AE.BASE]["DecisionButton"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFont"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame1"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame2"].Visible = _visible;
			mAe[(int)AE.BASE]["DecisionBtnFrame3"].Visible = _visible;

			mAe[(int)AE.BASE_COMPARE]["DecisionButton"].Visible = _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFont"].Visible = _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame1"].Visible = _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame2"].Visible = _visible;
			mAe[(int)AE.BASE_COMPARE]["DecisionBtnFrame3"].Visible = _visible;
		}
		else
		{
			mAe[(int)AE.BASE]["AllCancelButton"].Visible = _visible;
			mAe[(int)AE.BASE_COMPARE]["AllCancelButton"].Visible = _visible;
		}
	}

	/**
	 * ヒントのテキストを指定する
	 * _text == null でヒント非表示
	 */
	public void SetHintText(string _text = null)
	{
		// Null or empty hides the hint frames and text in both bases; any other text shows them.
		if (string.IsNullOrEmpty(_text))
		{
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
		}
		else
		{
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
	 * 選択中数のテキストを指定する
	 * どちらかが負の値でテキスト非表示
	 */
	public void SetSelectNumText(int _num = -1, int _max = -1)
	{
		// どちらか負の値の場合
		if (_num < 0 || _max < 0)
		{
			// A negative value on either side hides the counter; the -1 defaults make a bare call
			// do this.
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
		}
		// どちらも０以上、かつ_numが_max以上
		else if (_num >= _max)
		{
			// Once the count reaches the maximum, SelectNum2 shows it instead of SelectNum1: 5 of
			// 5 shows 5/5 in SelectNum2, while 3 of 5 shows 3/5 in SelectNum1. The frame shows in
			// both cases.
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
		}
		// どちらも０以上、かつ_numが_max未満
		else
		{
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

	//-------------------------------------------------------------------------
	// Public : Get
	//-------------------------------------------------------------------------
	/**
	 * 決定ボタンが押されたかを取得
	 */
	public bool TapDecide()
	{
		// These four getters are valid only for the frame of the last Main call, which resets
		// them.
		return this.mTapButton[(int)BUTTON.DECIDE];
	}

	/**
	 * キャンセルボタンが押されたかを取得
	 */
	public bool TapCancel()
	{
		return this.mTapButton[(int)BUTTON.CANCEL];
	}

	/**
	 * 押されたキャラを取得
	 */
	public GirlCell TapGirl()
	{
		return this.mTapGirl;
	}

	/**
	 * ロングタップされたキャラを取得
	 */
	public GirlCell LongTapGirl()
	{
		return this.mLongTapGirl;
	}

	//-------------------------------------------------------------------------
	// Private : Set
	//-------------------------------------------------------------------------
	private void SetSort(SortInfo.CATEGORY _sort)
	{
		// Records the pending category and shows sprite 2 on its button and sprite 1 on the other
		// five; nothing is committed or rebuilt here.
		mNextCategory = _sort;
		mAe[(int)AE.SORT]["SortBtnID"] = (_sort == SortInfo.CATEGORY.ID) ?
			mAtlasFilter["SortBtnID2"] : mAtlasFilter["SortBtnID1"];
		mAe[(int)AE.SORT]["SortBtnName"] = (_sort == SortInfo.CATEGORY.NAME) ?
			mAtlasFilter["SortBtnName2"] : mAtlasFilter["SortBtnName1"];
		mAe[(int)AE.SORT]["SortBtnLV"] = (_sort == SortInfo.CATEGORY.LEVEL) ?
			mAtlasFilter["SortBtnLV2"] : mAtlasFilter["SortBtnLV1"];
		mAe[(int)AE.SORT]["SortBtnRank"] = (_sort == SortInfo.CATEGORY.RANK) ?
			mAtlasFilter["SortBtnRank2"] : mAtlasFilter["SortBtnRank1"];
		mAe[(int)AE.SORT]["SortBtnType"] = (_sort == SortInfo.CATEGORY.TYPE) ?
			mAtlasFilter["SortBtnType2"] : mAtlasFilter["SortBtnType1"];
		mAe[(int)AE.SORT]["SortBtnSE"] = (_sort == SortInfo.CATEGORY.SE) ?
			mAtlasFilter["SortBtnSE2"] : mAtlasFilter["SortBtnSE1"];
	}

	/// <summary>
	/// Ascending shows SortSwitch2_1; any other order shows SortSwitch2_2.
	/// </summary>
	private void SetSortOrder(SortInfo.ORDER _order)
	{
		mNextOrder = _order;
		mAe[(int)AE.SORT]["SortBtnSwitch"] = (_order == SortInfo.ORDER.ASCEND) ?
			mAtlasFilter["SortSwitch2_1"] : mAtlasFilter["SortSwitch2_2"];
	}

	/// <summary>
	/// The selected type's button gets its _2 sprite and every other button its _1 sprite.
	/// </summary>
	private void SetFilterType(ROBOT_TYPE _type)
	{
		mNextType = _type;
		mAe[(int)AE.SORT]["SortType0"] = (_type != ROBOT_TYPE.NONE) ?
			mAtlasFilter["SortType0_1"] : mAtlasFilter["SortType0_2"];
		mAe[(int)AE.SORT]["SortType1"] = (_type != ROBOT_TYPE.ATTACKER) ?
			mAtlasFilter["SortType1_1"] : mAtlasFilter["SortType1_2"];
		mAe[(int)AE.SORT]["SortType2"] = (_type != ROBOT_TYPE.SNIPER) ?
			mAtlasFilter["SortType2_1"] : mAtlasFilter["SortType2_2"];
		mAe[(int)AE.SORT]["SortType3"] = (_type != ROBOT_TYPE.ELECTRONICWAR) ?
			mAtlasFilter["SortType3_1"] : mAtlasFilter["SortType3_2"];
		mAe[(int)AE.SORT]["SortType4"] = (_type != ROBOT_TYPE.TANKER) ?
			mAtlasFilter["SortType4_1"] : mAtlasFilter["SortType4_2"];
	}

	private void SetFilterFavorite(SortInfo.FAVORITE _fav)
	{
		mNextFavorite = _fav;
		// The NONE line tests equality with swapped operands, yet it still gives the selected
		// button its _2 sprite like the four lines below.
		mAe[(int)AE.SORT]["StatSelect0"] = (_fav == SortInfo.FAVORITE.NONE) ?
			mAtlasFilter["SortFavorite0_2"] : mAtlasFilter["SortFavorite0_1"];
		mAe[(int)AE.SORT]["StatSelect1"] = (_fav != SortInfo.FAVORITE.FIRST) ?
			mAtlasFilter["SortFavorite1_1"] : mAtlasFilter["SortFavorite1_2"];
		mAe[(int)AE.SORT]["StatSelect2"] = (_fav != SortInfo.FAVORITE.SECOND) ?
			mAtlasFilter["SortFavorite2_1"] : mAtlasFilter["SortFavorite2_2"];
		mAe[(int)AE.SORT]["StatSelect3"] = (_fav != SortInfo.FAVORITE.THIRD) ?
			mAtlasFilter["SortFavorite3_1"] : mAtlasFilter["SortFavorite3_2"];
		mAe[(int)AE.SORT]["StatSelect4"] = (_fav != SortInfo.FAVORITE.EXCEPT) ?
			mAtlasFilter["SortFavorite4_1"] : mAtlasFilter["SortFavorite4_2"];
	}

	//-------------------------------------------------------------------------
	// Private : Other
	//-------------------------------------------------------------------------
	/**
	 * スクロールビューの安全な終了
	 */
	private void CloseSC()
	{
		// Hides the list without discarding cells; zeroing velocity stops leftover inertia so the
		// list is still when shown again.
		mScrollView.m_Scrollbar.gameObject.SetActive(false);
		mScrollView.Stop();
		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = new Vector2(0, 0);
	}

	/**
	 * スクロールビューの生成開始
	 */
	private void StartMakeSC()
	{
		// Rebuild path: only enters WAIT_LOADER and hides the canvas; Main performs the rebuild
		// later.
		if (mIsNew == true || CheckSortChange() == true)
		{
			mState = STATE.WAIT_LOADER;
			mScrollView.Stop();
			mCanvas.enabled = false;
		}
		else
		{
			// 存在チェック
			for (int i = 0; i < mCellList.Count; i++)
			{
				// このいずれかが初期値なら再生成（新規ファイル読み込み）させる
				if (!mCellList.ContainsKey(i) ||
					mCellList[i] == null ||
					mCellList[i].Ae == null ||
					mCellList[i].Atlas == null ||
					mCellList[i].Girl == null)
				{
					// 次回ロードは新規作成
					mIsNew = true;
					// With mIsNew now true, the recursive call always takes the rebuild branch
					// above, so this recurses at most once.
					StartMakeSC();
					return;
				}
			}
			// 表示に関与
			mCanvas.enabled = true;
			// Reuse path: every cell is complete, so the existing list is shown again and the
			// comparison cell animation restarted.
			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.m_Scrollbar.gameObject.SetActive(true);
			mScrollView.Play();
			mState = STATE.LIST;
			if (Compare != null)
			{
				mAe[(int)AE.CELL_COMPARE].Play();
			}
		}
	}

	/// <summary>
	/// Rebuilds mGirlList from mBaseList using the committed mSortInfo, not the pending choices, so
	/// the WAIT_LOADER step commits first.
	/// </summary>
	private void SetGirlList()
	{
		// ソート
		mGirlList.Clear();
		foreach (HoldGirl girl in mBaseList)
		{
			if (girl == null)
				continue;

			// A type filter of NONE keeps every type.
			if (mSortInfo.Type != ROBOT_TYPE.NONE && girl.RobotType != mSortInfo.Type)
				continue;

			// FIRST, SECOND and THIRD keep girls whose Army equals the enum's integer value;
			// EXCEPT keeps only girls with Army 0 or below; NONE keeps all.
			if (mSortInfo.Favorite != SortInfo.FAVORITE.NONE &&
				mSortInfo.Favorite != SortInfo.FAVORITE.EXCEPT &&
				girl.Army != (int)mSortInfo.Favorite)
				continue;

			if (mSortInfo.Favorite == SortInfo.FAVORITE.EXCEPT &&
				girl.Army > 0)
				continue;

			mGirlList.Add(girl);
		}

		// The label follows the category; any category other than the five named ones falls
		// through to the stamina label.
		if (mSortInfo.Category == SortInfo.CATEGORY.ID)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_ID"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.NAME)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_NAME"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.LEVEL)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_LEVEL"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.RANK)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_RANK"];
		}
		else if (mSortInfo.Category == SortInfo.CATEGORY.TYPE)
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_TYPE"];
		}
		else
		{
			mAe[(int)AE.SORT_BUTTON]["SortText"].String = OriginData.SysTexts["SORTFILTER_LABEL_STAMINA"];
		}

		// Gray-out flags are compared first, 0 before 1, so girls who can afford the step come
		// first and the rest go to the end. The chosen key is then multiplied by 1 - 2 * Order,
		// which is 1 for Order 0 and -1 for Order 1. For levels 10 and 20 in descending order this
		// gives -1 * (10 - 20) = 10, so the level 20 girl comes first. Ties use fixed ascending
		// keys ending with DUID.
		mGirlList.Sort(delegate (HoldGirl a, HoldGirl b)
		{
			// (仮)グレースクエアがあったら右下に回す
			int[] grayoutNumA = new int[2];
			int[] grayoutNumEvoA = new int[2];
			// Under GrayOut, a girl gets 1 when credit is below the rank-up price or a material
			// whose name is not NONE is missing or short. RankUpData is indexed by Rank - 1, so
			// Rank counts from 1. The flags are recomputed on every comparison.
			if (GrayOut == true)
			{
				GirlRankUpData[] needItem = new GirlRankUpData[2];
				needItem[0] = OriginData.Girls[a.GID].RankUpData[a.Rank - 1];
				needItem[1] = OriginData.Girls[b.GID].RankUpData[b.Rank - 1];
				for (int j = 0; j < 2; j++)
				{
					if ((UserData.Root.Credit < needItem[j].Price))
					{
						grayoutNumA[j] = 1;
					}
					if (grayoutNumA[j] == 0)
					{
						HoldMaterial[] _mate = new HoldMaterial[3];
						string[] _mateName = new string[3];
						int[] _mateNum = new int[3];
						_mate[0] = UserData.Materials.FindSameMaterial(needItem[j].Item1);
						_mate[1] = UserData.Materials.FindSameMaterial(needItem[j].Item2);
						_mate[2] = UserData.Materials.FindSameMaterial(needItem[j].Item3);
						_mateName[0] = needItem[j].Item1;
						_mateName[1] = needItem[j].Item2;
						_mateName[2] = needItem[j].Item3;
						_mateNum[0] = needItem[j].ItemNum1;
						_mateNum[1] = needItem[j].ItemNum2;
						_mateNum[2] = needItem[j].ItemNum3;
						for (int i = 0; i < 3; i++)
						{
							if (_mateName[i] != "NONE")
							{
								if (_mate[i] == null || _mate[i].Count < _mateNum[i])
								{
									grayoutNumA[j] = 1;
									break;
								}
							}
						}
					}
				}
			}
			else if (GrayOutEvo == true)
			{
				// GrayOutEvo applies only when GrayOut is off and uses the first evolution entry;
				// a level below EvolutionLv marks the girl before price and materials are checked.
				GirlEvoData[] needItem = new GirlEvoData[2];
                needItem[0] = OriginData.Girls[a.GID].EvoData[0];
                needItem[1] = OriginData.Girls[b.GID].EvoData[0];
                if (a.Level < needItem[0].EvolutionLv)
				{
                    grayoutNumEvoA[0] = 1;
                }
                if (b.Level < needItem[1].EvolutionLv)
                {
                    grayoutNumEvoA[1] = 1;
                }
				for (int j = 0; j < 2; j++)
				{
					if ((UserData.Root.Credit < needItem[j].Price))
					{
						grayoutNumEvoA[j] = 1;
					}
					if (grayoutNumEvoA[j] == 0)
					{
						HoldMaterial[] _mate = new HoldMaterial[3];
						string[] _mateName = new string[3];
						int[] _mateNum = new int[3];
						_mate[0] = UserData.Materials.FindSameMaterial(needItem[j].Item1);
						_mate[1] = UserData.Materials.FindSameMaterial(needItem[j].Item2);
						_mate[2] = UserData.Materials.FindSameMaterial(needItem[j].Item3);
						_mateName[0] = needItem[j].Item1;
						_mateName[1] = needItem[j].Item2;
						_mateName[2] = needItem[j].Item3;
						_mateNum[0] = needItem[j].ItemNum1;
						_mateNum[1] = needItem[j].ItemNum2;
						_mateNum[2] = needItem[j].ItemNum3;
						for (int i = 0; i < 3; i++)
						{
							if (_mateName[i] != "NONE")
							{
								if (_mate[i] == null || _mate[i].Count < _mateNum[i])
								{
									grayoutNumEvoA[j] = 1;
									break;
								}
							}
						}
					}
				}
			}
			if (grayoutNumA[0] != grayoutNumA[1])
			{
				return grayoutNumA[0] - grayoutNumA[1];
			}
			else if (grayoutNumEvoA[0] != grayoutNumEvoA[1])
			{
				return grayoutNumEvoA[0] - grayoutNumEvoA[1];
			}
			// ID（昇順：0、降順：1）で並び替えるパターン
			else if (mSortInfo.Category == SortInfo.CATEGORY.ID)
			{
				// デフォ
				if (OriginData.Girls[a.GID].SortID != OriginData.Girls[b.GID].SortID)
				{
					return (1 - 2 * (int)mSortInfo.Order) * (OriginData.Girls[a.GID].SortID - OriginData.Girls[b.GID].SortID);
				}
				if (a.Level != b.Level)
				{
					return a.Level - b.Level;
				}
				if (a.Rank != b.Rank)
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// 名前（昇順：0、降順：1）で並び替えるパターン
			else if (mSortInfo.Category == SortInfo.CATEGORY.NAME)
			{
				if (OriginData.Girls[a.GID].NameSortID != OriginData.Girls[b.GID].NameSortID)
				{
					return (1 - 2 * (int)mSortInfo.Order) * (OriginData.Girls[a.GID].NameSortID - OriginData.Girls[b.GID].NameSortID);
				}
				if (a.Level != b.Level)
				{
					return a.Level - b.Level;
				}
				if (a.Rank != b.Rank)
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// レベル（昇順：0、降順：1）で並び替えるパターン
			else if (mSortInfo.Category == SortInfo.CATEGORY.LEVEL)
			{
				// デフォ
				if (a.Level != b.Level)
				{
					return (1 - 2 * (int)mSortInfo.Order) * (a.Level - b.Level);
				}
				if (a.RobotType != b.RobotType)
				{
					// Secondary keys ignore Order, so ties break the same way whichever direction
					// is chosen.
					return (int)a.RobotType - (int)b.RobotType;
				}
				if (OriginData.Girls[a.GID].NameSortID != OriginData.Girls[b.GID].NameSortID)
				{
					return OriginData.Girls[a.GID].NameSortID - OriginData.Girls[b.GID].NameSortID;
				}
				if (a.Rank != b.Rank)
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// ランク（昇順：0、降順：1）で並び替えるパターン
			else if (mSortInfo.Category == SortInfo.CATEGORY.RANK)
			{
				if (a.Rank != b.Rank)
				{
					return (1 - 2 * (int)mSortInfo.Order) * (a.Rank - b.Rank);
				}
				if (a.RobotType != b.RobotType)
				{
					return (int)a.RobotType - (int)b.RobotType;
				}
				if (OriginData.Girls[a.GID].NameSortID != OriginData.Girls[b.GID].NameSortID)
				{
					return OriginData.Girls[a.GID].NameSortID - OriginData.Girls[b.GID].NameSortID;
				}
				if (a.Level != b.Level)
				{
					return a.Level - b.Level;
				}
				return a.DUID - b.DUID;
			}
			// タイプ（昇順：0、降順：1）で並び替えるパターン
			else if (mSortInfo.Category == SortInfo.CATEGORY.TYPE)
			{
				if (a.RobotType != b.RobotType)
				{
					return (1 - 2 * (int)mSortInfo.Order) * ((int)a.RobotType - (int)b.RobotType);
				}
				if (a.Level != b.Level)
				{
					return a.Level - b.Level;
				}
				if (OriginData.Girls[a.GID].NameSortID != OriginData.Girls[b.GID].NameSortID)
				{
					return OriginData.Girls[a.GID].NameSortID - OriginData.Girls[b.GID].NameSortID;
				}
				if (a.Rank != b.Rank)
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// 疲労度（昇順：0、降順：1）で並び替えるパターン
			else
			{
				// Every category not matched above sorts by Fatigue, which includes SE.
				if (a.Fatigue != b.Fatigue)
				{
					return (1 - 2 * (int)mSortInfo.Order) * (a.Fatigue - b.Fatigue);
				}
				if (a.Level != b.Level)
				{
					return a.Level - b.Level;
				}
				if (OriginData.Girls[a.GID].NameSortID != OriginData.Girls[b.GID].NameSortID)
				{
					return OriginData.Girls[a.GID].NameSortID - OriginData.Girls[b.GID].NameSortID;
				}
				if (a.Rank != b.Rank)
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
		});
	}

	/**
	 * ソートフィルタの選択状態を概ね最新に復元
	 */
	private void SetUpSortAe()
	{
		// Pushes the committed settings into the panel so it opens showing them, which also resets
		// pending choices left over from a cancelled session.
		SetSort(mSortInfo.Category);
		SetSortOrder(mSortInfo.Order);
		SetFilterType(mSortInfo.Type);
		SetFilterFavorite(mSortInfo.Favorite);
	}

	/**
	 * ソート条件が前回描画から変更したかどうか
	 */
	private bool CheckSortChange()
	{
		// True when any of the four pending values differs from its committed one.
		return mSortInfo.Category != mNextCategory ||
				mSortInfo.Order != mNextOrder ||
				mSortInfo.Type != mNextType ||
				mSortInfo.Favorite != mNextFavorite;
	}
	//------------------------------------------------
	// class
	//------------------------------------------------
	/**
	 * リスト1セルのデータ
	 */
	public class GirlCell
	{
		/// <summary>
		/// Index is the cell's key in mCellList; Atlas holds the shared list atlas passed at
		/// creation, not the girl's icon.
		/// </summary>
		public int Index;
		public Garrimex.AePlayer Ae;
		public Garrimex.Atlas Atlas;
		public HoldGirl Girl;

		/// <summary>
		/// Every field defaults to empty, so a cell can exist before its parts; StartMakeSC treats
		/// any null Ae, Atlas or Girl as a reason to rebuild.
		/// </summary>
		public GirlCell(int _index = -1, Garrimex.AePlayer _cell = null, Garrimex.Atlas _atlas = null, HoldGirl _girl = null)
		{
			Index = _index;
			Ae = _cell;
			Atlas = _atlas;
			Girl = _girl;
		}
	}
}
