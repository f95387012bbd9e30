/*
 * Builds a scrollable robot list, two cells per line, on its own screen-space canvas with a
 * private UI camera, plus a sort/filter panel. All visuals are AePlayer animations loaded
 * asynchronously. The constructor starts seven loads, and LoadCheck raises IsLoadComplete once
 * every load has arrived. After that the caller runs Init, then Play, then Main once per frame,
 * and reads TapDecide, TapCancel, TapGG and LongTapGG after each Main. Main is a three-state
 * machine: LIST reads taps; SORT edits pending "next" settings; WAIT_LOADER waits for BaseLoader
 * to go idle, commits the settings, filters and sorts the robots, and builds cells recursively
 * into mCellList. Destroy releases the players, the lists and the two shared atlases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Garrimex;
using Dalrenex;

public class CommonListGG
{
	/// <summary>
	/// One flag per asynchronous load started in the constructor. Length sizes mRecourceLoad, and
	/// LoadCheck requires every slot to be true. A member added here needs a load whose callback
	/// sets it, or IsLoadComplete never turns true.
	/// </summary>
	private enum LOAD {
		ATLAS_BASE,  // リスト系 圧縮テクスチャ
		ATLAS_SORT,  // ソート・フィルター系 非圧縮テクスチャ

		AE_BASE,          // リスト系 ロボット未所属
		AE_BASE_COMPARE,  // リスト系 ロボット所属
		AE_CELL_COMPARE,  // リスト系 所属ロボットセル

		AE_BUTTON, // ソートボタン
		AE_SORT,   // ソート設定

		Length
	};

	/// <summary>
	/// Slots of mAe. Atlas loads have no slot here, so the indices differ from LOAD. AE_BUTTON
	/// corresponds to SORT_BUTTON and AE_SORT to SORT.
	/// </summary>
	private enum AE {
		BASE,
		BASE_COMPARE,
		CELL_COMPARE,

		SORT_BUTTON,
		SORT,

		Length
	};

	/// <summary>
	/// Chooses which cell animations MakeSCContents loads. NORMAL uses the _GGHP line and cell
	/// players with SetUpNormalCell. CHECK uses the CheckBox variants with SetUpCheckCell. A change
	/// only takes effect at the next rebuild, through mNextCellMode.
	/// </summary>
	public enum CELL_MODE
	{
		NORMAL, // 通常
		CHECK,  // チェックボックス付き

		Length
	};

	/// <summary>
	/// LIST reads list taps, SORT reads the panel buttons, and WAIT_LOADER polls BaseLoader until
	/// it is idle and then rebuilds the list.
	/// </summary>
	private enum STATE
	{
		LIST,
		SORT,
		WAIT_LOADER,

		Length
	};

	/// <summary>
	/// Indexes mTapButton. SetVisibleBottun treats any value other than DECIDE as the cancel
	/// button.
	/// </summary>
	public enum BUTTON
	{
		DECIDE, // 決定
		CANCEL, // キャンセル

		Length
	};

	/// <summary>
	/// One entry of mCellList. Its Index equals its key: for list cells that is the robot's
	/// position in the sorted mGGList, and for the compare cell it is mGGList.Count, one past the
	/// last list index.
	/// </summary>
	public class GGCell
	{
		public int Index;           // ロボットリストのインデックス
		public Garrimex.AePlayer Ae;      // セル所属AEの参照
		public Garrimex.Atlas Atlas;

        public HoldRobot Robot;     // 参照しているロボット情報

		/// <summary>
		/// All parameters default to an empty cell (index -1, null references).
		/// </summary>
		public GGCell(  int _index = -1,
					Garrimex.AePlayer _cell = null,
                    Garrimex.Atlas _atlas = null,
					HoldRobot _robot = null )
		{
			Index = _index;
			Ae = _cell;
			Atlas = _atlas;
			Robot = _robot;
		}
	};

	/// <summary>
	/// Height passed to ScrollView.AddContent for each line of two cells.
	/// </summary>
	const int SCROLL_LINE_INTERVAL = 144;
	const int SE_GAUGE_BLOCK_NUM = 5;
	const int CELL_NUM_PER_LINE = 2;

	/// <summary>
	/// Filled by the load callbacks and indexed by LOAD; LoadCheck reads it.
	/// </summary>
	private bool[] mRecourceLoad;       // 各読み込みチェック

	private Canvas mCanvas = null;
	private STATE mState;

	/// <summary>ロボット一覧　リスト系 圧縮テクスチャ</summary>
	private Garrimex.Atlas mAtlasList;
	/// <summary>ロボット一覧　ソート・フィルター系 非圧縮テクスチャ</summary>
	private Garrimex.Atlas mAtlasFilter;

	/// <summary>
	/// Persistent players indexed by AE. Init, Main and the setters dereference them without null
	/// checks, so they need IsLoadComplete first.
	/// </summary>
	private Garrimex.AePlayer[] mAe;

	/// <summary>
	/// Set by Play to BASE or BASE_COMPARE depending on Compare. Main reads button taps from it, so
	/// Play must run before Main in LIST.
	/// </summary>
	private Garrimex.AePlayer mAeCurBase; // ベース画面の参照先

	// 比較ロボットのセル情報
	private GGCell mCompareCell;

	/// <summary>
	/// Unfiltered source list. Init fills it with every held robot; SetBaseList can replace it.
	/// </summary>
	private List<HoldRobot> mBaseList;  // ロボットベースリスト
	/// <summary>
	/// Filtered and sorted view rebuilt by SetGGList. Its indices are the mCellList keys and the
	/// MakeSCContents indices.
	/// </summary>
	private List<HoldRobot> mGGList;    // 表示しているロボットリスト
	/// <summary>
	/// Read by SetUpCheckCell to highlight matching robots, compared by DUID. The caller fills it.
	/// </summary>
	public List<HoldRobot> CheckList { get; set; } // チェックを入れたロボットリスト

	/// <summary>
	/// Forces StartMakeSC to rebuild even when the sort settings are unchanged. Init, SetBaseList,
	/// ResetList, StopMaking and a failed cell check set it; WAIT_LOADER clears it.
	/// </summary>
	private bool mIsNew; // 初生成か?
	/// <summary>
	/// Passed to the normal cell setup. It also makes the sort comparator put robots lacking
	/// rank-up credit or materials after all others.
	/// </summary>
	public bool GrayOut { get; set; } // 節点に達しているか
	public bool IsSorting
	{
		get
		{
			return ( mState == STATE.SORT );
		}
	}

	/// <summary>
	/// Committed sort/filter settings taken from UserData.UserSort in Init. The mNext fields below
	/// hold panel edits until WAIT_LOADER copies them in; Cancel copies these values back into the
	/// mNext fields.
	/// </summary>
	private SortInfo mSortInfo;
	private SortInfo.CATEGORY mNextCategory;
	private SortInfo.ORDER mNextOrder;
	private ROBOT_TYPE mNextType;
	private bool mNextCustom;
	private bool mNextNoDamage;
    private SortInfo.FAVORITE mNextFavorite;

	/// <summary>
	/// Mode used for the cells currently built. mNextCellMode is the pending mode; CheckSortChange
	/// compares the two.
	/// </summary>
	private CELL_MODE mCellMode;
	private CELL_MODE mNextCellMode;


	/// <summary>
	/// Per-frame results, indexed by BUTTON. Main clears them at its start.
	/// </summary>
	private bool[] mTapButton;
	/// <summary>
	/// Per-frame results of Main. They are null unless a visible cell other than the compare robot
	/// was tapped, or the compare cell itself was.
	/// </summary>
	private GGCell mTapGG;
	private GGCell mLongTapGG;

	private ScrollView mScrollView;
    /// <summary>
    /// Keyed by cell index because player callbacks arrive in any order. Loops elsewhere walk keys
    /// 0..Count-1 and guard each with ContainsKey.
    /// </summary>
    private Dictionary<int, GGCell> mCellList;

	/// <summary>リソースの読み込めが完了したか</summary>
	public bool IsLoadComplete { get; set; }

	/// <summary>比較におけるロボット情報</summary>
	public HoldRobot Compare { get; set; }


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CommonListGG()
	{
		// ▼キャンバス関連
		GameObject objCanvas = new GameObject();
		// The canvas object owns the scaler, the raycaster, the camera and the scroll view.
		// Destroy removes all of them by destroying this object.
		objCanvas.name = "Canvas_CommonListGG";
		mCanvas = objCanvas.AddComponent<Canvas>();
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;

		CanvasScaler canvasScaler = objCanvas.AddComponent<CanvasScaler>();
		canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// Layout is authored at 1920x1080; Expand scales it so that whole area stays on screen at
		// any aspect ratio.
		canvasScaler.referenceResolution = new Vector2( 1920.0f, 1080.0f );
		canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		canvasScaler.referencePixelsPerUnit = 100.0f;

		GraphicRaycaster graphicRaycastor = objCanvas.AddComponent<GraphicRaycaster>();
		graphicRaycastor.ignoreReversedGraphics = true;
		graphicRaycastor.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		// ▼スクロールビュー関連
		GameObject objScrollView = UnityEngine.Object.Instantiate( ( GameObject )Resources.Load( "PkgPrefab/ScrollView/ScrollView" ) );
		objScrollView.name = "ScrollView";
		UnityEx.SetParent( objScrollView, objCanvas );
		objScrollView.transform.localPosition = Vector3.zero;

		mScrollView = objScrollView.GetComponent<ScrollView>();

		// ▼カメラ関連
		Camera objCamera = objCanvas.AddComponent<Camera>();
		// This camera renders only the UI layer, and the canvas and its children are put on that
		// layer so they are seen by it.
		objCamera.cullingMask      = ( 1 << LayerMask.NameToLayer( "UI" ) );
		Utility.SetLayerAll( objCanvas, LayerMask.NameToLayer( "UI" ) );
		// Depth 60 with a depth-only clear draws this UI over cameras of lower depth without
		// erasing their image.
		objCamera.depth            = 60.0f;
		objCamera.clearFlags       = CameraClearFlags.Depth;
		// A tiny orthographic volume (size 1, clip -1..1) is enough because planeDistance 0 puts
		// the canvas at the camera position.
		objCamera.orthographic     = true;
		objCamera.nearClipPlane    = -1;
		objCamera.farClipPlane     = 1;
		objCamera.orthographicSize = 1;

		mCanvas.worldCamera = objCamera;
		mCanvas.planeDistance = 0;

		this.IsLoadComplete = false;

		// Both arrays are sized from their enum's Length member, so new members grow them
		// automatically.
		mRecourceLoad = new bool[(int)LOAD.Length];
		mAe = new Garrimex.AePlayer[(int)AE.Length];

		// Callbacks may complete in any order. Each one stores its result, sets its own flag, and
		// calls LoadCheck, so whichever finishes last turns IsLoadComplete true.
		Loader.Atlas.CreateAsync( "Atlas/CommonList", delegate( Garrimex.Atlas atlas )
		{
			mAtlasList = atlas;
			mRecourceLoad[ (int)LOAD.ATLAS_BASE ] = true;
			LoadCheck();
		}, false, false );

		Loader.Atlas.CreateAsync( "Atlas/SortFilter", delegate( Garrimex.Atlas atlas )
		{
			mAtlasFilter = atlas;
			mRecourceLoad[ (int)LOAD.ATLAS_SORT ] = true;
			LoadCheck();
		}, false, false );

		// Four of the five player loads use the list atlas; only the sort panel player below uses
		// the sort/filter atlas.
		Loader.AePlayer.CreateAsync( "Ae/CommonList", "Atlas/CommonList", delegate( Garrimex.AePlayer ae )
		{
			mAe[ (int)AE.BASE ] = ae;
			mRecourceLoad[ (int)LOAD.AE_BASE ] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateAsync( "Ae/CommonListEquip", "Atlas/CommonList", delegate( Garrimex.AePlayer ae )
		{
			mAe[ (int)AE.BASE_COMPARE ] = ae;
			mRecourceLoad[ (int)LOAD.AE_BASE_COMPARE ] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateAsync( "Ae/CommonListCell_GGHP", "Atlas/CommonList", delegate( Garrimex.AePlayer ae )
		{
			mAe[ (int)AE.CELL_COMPARE ] = ae;
			mRecourceLoad[ (int)LOAD.AE_CELL_COMPARE ] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateAsync( "Ae/CommonListSort", "Atlas/CommonList", delegate( Garrimex.AePlayer ae )
		{
			mAe[ (int)AE.SORT_BUTTON ] = ae;
			mRecourceLoad[ (int)LOAD.AE_BUTTON ] = true;
			LoadCheck();
		});

		Loader.AePlayer.CreateAsync("Ae/SortFilter_GG", "Atlas/SortFilter", delegate(Garrimex.AePlayer ae)
		{
			mAe[(int)AE.SORT] = ae;
			mRecourceLoad[(int)LOAD.AE_SORT] = true;
			LoadCheck();
		});

		// Stays null until Play picks a base screen.
		mAeCurBase = null;

		this.GrayOut = false;

		mTapButton = new bool[ (int)BUTTON.Length ];

		mTapGG = null;
		mLongTapGG = null;

		mBaseList = new List<HoldRobot>();
		mGGList = new List<HoldRobot>();
		this.CheckList = new List<HoldRobot>();
		mCellList = new Dictionary<int, GGCell>();

		// Null until Init, so Main, Play and SetGGList depend on Init having run.
		mSortInfo = null;
	}

	/// <summary>
	/// リソースの読み込みチェック
	/// </summary>
	private void LoadCheck()
	{
		// Recomputes completeness from all flags on every call rather than counting callbacks, so
		// a repeated callback cannot make the result true too early.
		bool complete = true;
		for( int i = 0 ; i < (int)LOAD.Length ; ++i )
		{
			if( !mRecourceLoad[i] )
			{
				complete = false;
			}
		}
		this.IsLoadComplete = complete;
	}

	/// <summary>
	/// 破棄
	/// </summary>
	public void Destroy()
	{
		// The scroll view is cleared before its parent canvas object is destroyed.
		if( mScrollView != null )
		{
			mScrollView.Clear();
			mScrollView = null;
		}

		if( mCanvas != null )
		{
			GameObject.Destroy( mCanvas.gameObject );
			mCanvas = null;
		}

		// Each persistent player is deleted, then the array is dropped, so later calls to Disp
		// return at its null guard.
		if( mAe != null )
		{
			for( int i = 0 ; i < mAe.Length ; ++i )
			{
				if( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if( mBaseList != null )
		{
			mBaseList.Clear();
			mBaseList = null;
		}

		if( mGGList != null )
		{
			mGGList.Clear();
			mGGList = null;
		}

		if( this.CheckList != null )
		{
			this.CheckList.Clear();
			this.CheckList = null;
		}

		// Cell entries lose their player references before the dictionary is cleared; the cell
		// players are not deleted in this method.
		if( mCellList != null )
		{
			for( int i = 0 ; i < mCellList.Count ; i++ )
			{
				if( mCellList.ContainsKey( i ) &&
					mCellList[i] != null &&
					mCellList[i].Ae != null )
				{
					mCellList[i].Ae = null;
				}
			}
			mCellList.Clear();
			mCellList = null;
		}

		// AEを先に破棄したほうが良い
		mAtlasList = null;
		// These two atlas fields are dropped after the players that use them, and their loader
		// cache entries are cleared below.
		mAtlasFilter = null;

		this.Compare = null;
		
		mRecourceLoad = null;
		mAeCurBase = null;
		mCompareCell = null;
		mSortInfo = null;

		mTapButton = null;
		mTapGG = null;
		mLongTapGG = null;

		// Only the two shared atlases are cleared here. Per-robot atlases under Atlas/GGList are
		// handled by ClearLoadTask and WAIT_LOADER.
		Loader.Atlas.Clear( "Atlas/CommonList" );
		Loader.Atlas.Clear( "Atlas/SortFilter" );

		// After this the instance cannot be reused, because Init and Main dereference fields that
		// are now null.
		this.IsLoadComplete = false;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="_sortKey">ソートの保存番号</param>
	public void Init( string _sortKey )
	{
		// 所有ロボットをすべて取得する
		mBaseList.Clear();
		// Replaces mBaseList with a new list of every non-null held robot. The Clear above empties
		// the previous list object first.
		mBaseList = UserData.Robots.GetHoldRobot( delegate( HoldRobot a )
		{
			return ( a != null );
		});

		// 念のためクリアする
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear( true );

		// 状態
		mState = STATE.LIST;

		// ソート情報
		mSortInfo = UserData.UserSort[_sortKey];
		mNextCategory = mSortInfo.Category;
		mNextOrder    = mSortInfo.Order;
		mNextType     = mSortInfo.Type;
		mNextCustom   = mSortInfo.Custom;
		mNextNoDamage = mSortInfo.Break;
        mNextFavorite = mSortInfo.Favorite;

		// Cell mode resets to NORMAL. A caller wanting check boxes calls SetCellMode after Init
		// and before Play.
		mCellMode = mNextCellMode = CELL_MODE.NORMAL;
		// Guarantees that the first Play after Init rebuilds the list.
		mIsNew = true;

		// AEセットアップ
		mAe[ (int)AE.BASE ][ "TitleFont_1" ] = mAtlasList["TitleFont_2"];
		mAe[ (int)AE.BASE ][ "SwitchArmsMain" ].Visible = false;
		mAe[ (int)AE.BASE ][ "SwitchArmsSub" ].Visible  = false;
		mAe[ (int)AE.BASE ][ "SwitchArmsFrame_L" ].Visible = false;
		mAe[ (int)AE.BASE ][ "SwitchArmsFrame_R" ].Visible = false;
		// Both base screens bind their ListArea and ScrollBar layers to the same scroll view, so
		// switching screens with Compare reuses one list.
		mAe[ (int)AE.BASE ][ "ListArea" ] = new ScrollView.AeLayer( mScrollView.DispScrollRect );
		mAe[ (int)AE.BASE ][ "ScrollBar" ] = new ScrollView.AeLayer( mScrollView.DispScrollbar );

		mAe[ (int)AE.BASE_COMPARE ][ "TitleFont_1" ] = mAtlasList["TitleFont_2"];
		mAe[ (int)AE.BASE_COMPARE ][ "SwitchArmsMain" ].Visible = false;
		mAe[ (int)AE.BASE_COMPARE ][ "SwitchArmsSub" ].Visible  = false;
		mAe[ (int)AE.BASE_COMPARE ][ "SwitchArmsFrame_L" ].Visible = false;
		mAe[ (int)AE.BASE_COMPARE ][ "SwitchArmsFrame_R" ].Visible = false;
		mAe[ (int)AE.BASE_COMPARE ][ "ListArea" ] = new ScrollView.AeLayer( mScrollView.DispScrollRect );
		mAe[ (int)AE.BASE_COMPARE ][ "ScrollBar" ] = new ScrollView.AeLayer( mScrollView.DispScrollbar );



		// The compare cell player is embedded in the compare screen's EquipAera layer, so the
		// compare robot appears in that fixed area and not among the scrolled lines.
		mAe[(int)AE.BASE_COMPARE]["EquipAera"] = new Garrimex.AeLayerAe(mAe[(int)AE.CELL_COMPARE]);

		// 決定・キャンセルボタンの表示/非表示に必要な情報を、
		// 表示する前に一度空の状態で初期化する。
		this.SetHintText();
		this.SetSelectNumText();

		// The canvas stays hidden until WAIT_LOADER finishes a build or StartMakeSC reuses the
		// existing cells.
		mCanvas.enabled = false;
	}

	/// <summary>
	/// 表示
	/// </summary>
	public void Disp()
	{
		// Guards calls made after Destroy, which nulls mAe.
		if( mAe == null )
		{
			return;
		}
		if( mAe[ (int)AE.BASE ] != null )
		{
			// Draws every persistent player that exists; each one is checked separately because
			// they may still be loading.
			mAe[ (int)AE.BASE ].Disp();
		}
		if( mAe[ (int)AE.BASE_COMPARE ] != null )
		{
			mAe[ (int)AE.BASE_COMPARE ].Disp();
		}

		if( mAe[ (int)AE.SORT_BUTTON ] != null )
		{
			mAe[ (int)AE.SORT_BUTTON ].Disp();
		}

		if (mAe[(int)AE.SORT] != null)
		{
			mAe[(int)AE.SORT].Disp();
		}
	}

	/// <summary>
	/// メイン
	/// </summary>
	public void Main()
	{
		// Per-frame outputs are reset first, so the query methods report only what happened in
		// this call.
		for( int i = 0 ; i < mTapButton.Length ; ++i )
		{
			mTapButton[i] = false;
		}

		mTapGG = null;
		mLongTapGG = null;

		// リスト一覧画面か、ソート画面か
		switch( mState )
		{
		case STATE.LIST:
			// Exactly one action is taken per frame: the else-if chain gives the sort button
			// priority, then decide, cancel, list taps, and finally the compare cell.
			if( mAe[(int)AE.SORT_BUTTON ][ "SortButton" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0002";
				// Entering SORT stops the base screen and the sort button, hides the list, plays
				// the panel, and loads the panel with the committed settings.
				mState = STATE.SORT;
				mAeCurBase.Stop();
				mAe[ (int)AE.SORT_BUTTON ].Stop();
				CloseSC();

				mAe[ (int)AE.SORT ].Play();
				SetUpSortAe();
				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
			}
			else if( mAeCurBase[ "DecisionButton" ].Tap )
			{
				// Only records the tap; the caller acts on it through TapDecide.
				mTapButton[ (int)BUTTON.DECIDE ] = true;
			}
			else if( mAeCurBase[ "AllCancelButton" ].Tap )
			{
				mTapButton[ (int)BUTTON.CANCEL ] = true;
			}
			else if( !mScrollView.IsScrolling && mAeCurBase[ "ListArea" ].Tap )
			{
				if( mCellList != null &&
					mCellList.Count >= 1 )
				{
					for( int i = 0 ; i < mCellList.Count ; ++i )
                    {
						if( mCellList.ContainsKey( i ) &&
							mCellList[i] != null &&
							mCellList[i].Ae != null &&
							mCellList[i].Ae[ "TapArea" ].Tap )
                        {
							// A cell holding the same robot as Compare (matched by DUID) is not
							// selectable.
							if( Compare == null ||
								mCellList[i].Robot.DUID != Compare.DUID )
                            {
								if( i / CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count &&
									mScrollView.m_ScrollContents[ i / CELL_NUM_PER_LINE ].IsDisp )
								{
									mTapGG = mCellList[ i ];
								}
                            }
                        }
                    }
                }
			}
			else if( !mScrollView.IsScrolling && mAeCurBase[ "ListArea" ].LongTap )
			{
				if( mCellList != null &&
					mCellList.Count >= 1 )
				{
					for( int i = 0 ; i < mCellList.Count; ++i )
                    {
						if( mCellList.ContainsKey( i ) &&
							mCellList[i] != null &&
							mCellList[i].Ae != null &&
							mCellList[i].Ae["TapArea"].Push )
                        {
							if( Compare == null ||
								mCellList[i].Robot.DUID != Compare.DUID )
                            {
								if( i / CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count &&
									mScrollView.m_ScrollContents[ i / CELL_NUM_PER_LINE ].IsDisp )
								{
									mLongTapGG = mCellList[ i ];
								}
                            }
                        }
                    }
                }
			}
			else if( mCompareCell != null &&
						mCompareCell.Ae != null &&
						mCompareCell.Ae[ "TapArea" ].Tap )
			{
				mTapGG = mCompareCell;
			}
			else if( mCompareCell != null &&
						mCompareCell.Ae != null &&
						mCompareCell.Ae[ "TapArea" ].LongTap )
			{
				mLongTapGG = mCompareCell;
			}
			break;
		case STATE.SORT:
			// Cancel rewrites the panel and the pending values from the committed settings. After
			// that, CheckSortChange can only be true through a pending cell mode.
			if ( mAe[(int)AE.SORT][ "CancelBtn" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0003";
				SetSort( mSortInfo.Category );
				SetSortOrder( mSortInfo.Order );
				SetFilterType( mSortInfo.Type );
				SetFilterCustom( mSortInfo.Custom );
				SetFilterNoDamage( mSortInfo.Break );
                SetFilterFavorite(mSortInfo.Favorite);

				mState = STATE.LIST;
				mAe[ (int)AE.SORT ].Stop();
				mAeCurBase.Play();
				mAe[ (int)AE.SORT_BUTTON ].Play();

				// If a rebuild will follow while BaseLoader is still busy, the loader is disabled
				// so that WAIT_LOADER can finish waiting.
				if( CheckSortChange() )
				{
					if( BaseLoader.IsBusy )
					{
						BaseLoader.Enable = false;
					}
				}

				// Either reuses the current cells or switches to WAIT_LOADER; see StartMakeSC.
				StartMakeSC();
				MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
			}
			else if( mAe[ (int)AE.SORT][ "UpdateBtn" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0002";

				mState = STATE.LIST;
				mAe[ (int)AE.SORT ].Stop();
				mAeCurBase.Play();
				mAe[ (int)AE.SORT_BUTTON ].Play();

				if( CheckSortChange() )
				{
					if( BaseLoader.IsBusy )
					{
						BaseLoader.Enable = false;
					}
				}


				StartMakeSC();
				MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
			}
			else if( mAe[ (int)AE.SORT][ "ResetBtn" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.LEVEL );
				SetSortOrder( SortInfo.ORDER.DESCEND );
				SetFilterType( ROBOT_TYPE.NONE );
				SetFilterCustom( false );
				SetFilterNoDamage( false );
                SetFilterFavorite(SortInfo.FAVORITE.NONE);
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnID" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.ID );
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnName" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.NAME );
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnLV" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.LEVEL );
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnRank" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.RANK );
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnType" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.TYPE );
			}
			else if( mAe[(int)AE.SORT][ "SortBtnMaxHp" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetSort( SortInfo.CATEGORY.HP );
			}
			else if( mAe[ (int)AE.SORT][ "SortBtnSwitch" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				// Toggles from the pending order, not the committed one, so repeated taps
				// alternate.
				SortInfo.ORDER temp = (this.mNextOrder == SortInfo.ORDER.ASCEND
					? SortInfo.ORDER.DESCEND
					: SortInfo.ORDER.ASCEND);

				SetSortOrder( temp );
			}
			else if( mAe[ (int)AE.SORT][ "SortType0" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterType( ROBOT_TYPE.NONE );
			}
			else if( mAe[ (int)AE.SORT][ "SortType1" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterType( ROBOT_TYPE.ATTACKER );
			}
			else if( mAe[ (int)AE.SORT][ "SortType2" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterType( ROBOT_TYPE.SNIPER );
			}
			else if( mAe[ (int)AE.SORT][ "SortType3" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterType( ROBOT_TYPE.ELECTRONICWAR );
			}
			else if( mAe[ (int)AE.SORT][ "SortType4" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterType( ROBOT_TYPE.TANKER );
			}
			else if( mAe[ (int)AE.SORT][ "SortCustom" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				// Both switches toggle their pending value.
				SetFilterCustom( !this.mNextCustom );
			}
			else if( mAe[ (int)AE.SORT][ "SortDamage" ].Tap )
			{
				TouchEffect.Se = "Se/sysse0008";
				SetFilterNoDamage( !this.mNextNoDamage );
			}
            else if (mAe[(int)AE.SORT]["StatSelect0"].Tap)
            {
                TouchEffect.Se = "Se/sysse0008";
                SetFilterFavorite(SortInfo.FAVORITE.NONE);
            }
            else if (mAe[(int)AE.SORT]["StatSelect1"].Tap)
            {
                TouchEffect.Se = "Se/sysse0008";
                SetFilterFavorite(SortInfo.FAVORITE.FIRST);
            }
            else if (mAe[(int)AE.SORT]["StatSelect2"].Tap)
            {
                TouchEffect.Se = "Se/sysse0008";
                SetFilterFavorite(SortInfo.FAVORITE.SECOND);
            }
            else if (mAe[(int)AE.SORT]["StatSelect3"].Tap)
            {
                TouchEffect.Se = "Se/sysse0008";
                SetFilterFavorite(SortInfo.FAVORITE.THIRD);
            }
            else if (mAe[(int)AE.SORT]["StatSelect4"].Tap)
            {
                TouchEffect.Se = "Se/sysse0008";
                SetFilterFavorite(SortInfo.FAVORITE.EXCEPT);
            }
			break;
		// Polled every frame until BaseLoader is idle; the rebuild below happens in that same
		// frame.
		case STATE.WAIT_LOADER:
			// 読み込みが完了してるか？
			if( !BaseLoader.IsBusy )
			{
				// ベースローダーでのロボットイメージ系読み込みは完了
				// 新しいセルを生成できる状態

				Loader.AePlayer.Clear();

				// ロボット一覧用テクスチャをクリアしないと、後で残り続ける
				for( int i = 0 ; i < mGGList.Count ; i++ )
				{
					// Walks the old mGGList, before SetGGList replaces it. Atlases that finished
					// loading stay cached for reuse; only entries still loading are cleared.
					string key = "Atlas/GGList/" + mGGList[i].RID;
					Loader.Atlas atlas = Loader.Atlas.FindData( key );
					if( atlas != null )
					{
						if( !atlas.IsLoaded )
						{
							Loader.Atlas.Clear( key );
						}
					}
				}

				// The pending settings and cell mode are committed here, before SetGGList, which
				// reads mSortInfo.
				mIsNew = false;

				mSortInfo.Category = mNextCategory;
				mSortInfo.Order = mNextOrder;
				mSortInfo.Type = mNextType;
				mSortInfo.Custom = mNextCustom;
				mSortInfo.Break = mNextNoDamage;
                mSortInfo.Favorite = mNextFavorite;

				mCellMode = mNextCellMode;

				mCanvas.enabled = true;

				// The old cells and scroll lines are discarded, and the scroll position goes back
				// to the top (normalized 1).
				mCellList.Clear();
				mScrollView.Clear();

				mScrollView.gameObject.SetActive( true );
				mScrollView.m_ScrollRect.enabled = true;
				mScrollView.m_Scrollbar.gameObject.SetActive( true );
				mScrollView.m_ScrollRect.verticalNormalizedPosition = 1;

				// Builds the filtered, sorted mGGList that MakeSCContents reads below.
				SetGGList();
				mAe[ (int)AE.BASE ][ "Count" ].String = string.Concat( UserData.Robots.HOLDER_CNT, "/", UserData.Robots.HOLDER_MAX );
				mAe[ (int)AE.BASE_COMPARE ][ "Count" ].String = string.Concat( UserData.Robots.HOLDER_CNT, "/", UserData.Robots.HOLDER_MAX );

				// セルを作る
				if( Compare != null )
				{
					// The compare cell's key is mGGList.Count, so loops over keys 0..Count-1 reach
					// it last. It reuses the persistent CELL_COMPARE player that Init embedded in
					// the compare screen.
					mCompareCell = new GGCell( mGGList.Count, mAe[ (int)AE.CELL_COMPARE ], mAtlasList, Compare );
					mCellList.Add( mGGList.Count, mCompareCell );

					// Both loads share these locals. SetUpNormalCell runs from every callback but
					// only acts once the robot atlas and any needed girl atlas have arrived.
					Garrimex.Atlas atlasRobot = null;
					Garrimex.Atlas atlasGirl = null;

					Loader.Atlas.CreateAsync( "Atlas/GGList/" + Compare.RID, delegate( Garrimex.Atlas _gg_atlas )
					{
						atlasRobot = _gg_atlas;
						SetUpNormalCell( mAe[ (int)AE.CELL_COMPARE ], atlasRobot, atlasGirl, Compare );
					}, true, true );

					// A girl atlas is only requested, and only waited for, when the robot is in a
					// team slot holding a girl.
					if( Compare.IsTeam )
					{
						HoldGirl girl = UserData.Teams[ Compare.TeamNo ].Unit[ Compare.TeamPos ].Girl;

						if( girl != null )
						{
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + girl.GID, delegate( Garrimex.Atlas _sg_atlas )
							{
								atlasGirl = _sg_atlas;
								SetUpNormalCell( mAe[ (int)AE.CELL_COMPARE ], atlasRobot, atlasGirl, Compare );
							}, true, true );
						}
					}
				}

				// An empty list shows the system text and skips MakeSCContents, which reads
				// mGGList[_index] without a bounds check.
				if( mGGList.Count <= 0 )
				{
					mAe[ (int)AE.BASE ][ "Nothing" ].String = OriginData.SysTexts[ "LIST_GG_NOTHING" ];
					mAe[ (int)AE.BASE_COMPARE ][ "Nothing" ].String = OriginData.SysTexts[ "LIST_GG_NOTHING" ];
				}
				else
				{
					mAe[ (int)AE.BASE ][ "Nothing" ].String = string.Empty;
					mAe[ (int)AE.BASE_COMPARE ][ "Nothing" ].String = string.Empty;

					// 新着情報を既読にする
					UserData.Robots.NewFlagRead();

					BaseLoader.EnableGauge = false;
					// Starts building every cell, from index 0 up to the list count.
					MakeSCContents( 0, mGGList.Count );
				}

				// Back to LIST in the same frame; cells keep filling in as their callbacks arrive.
				mState = STATE.LIST;
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// ScrollView用のコンテンツ生成(再帰)
	/// </summary>
	/// <param name="_index">現在の生成場所</param>
	/// <param name="_max">作る数</param>
	private void MakeSCContents( int _index , int _max )
	{
		// Each call starts loads for one cell and then recurses to the next index, so all loads
		// are queued in one frame and the recursion depth equals the list size.
		HoldRobot robot = mGGList[_index];
		// Captured by this call's callbacks, so the player, robot atlas and girl atlas loads see
		// each other's results. Whichever callback arrives last completes the setup.
		Garrimex.AePlayer ae = null;

		Garrimex.Atlas atlasRobot = null;
		Garrimex.Atlas atlasGirl = null;

		if( robot != null )
		{
			if( mCellMode == CELL_MODE.NORMAL )
			{
				// 偶数なら「セル１」を生成
				if( _index % CELL_NUM_PER_LINE == 0 )
				{
					// The scroll line is added immediately, not in the callback, so that odd cells
					// can find their line by _index / 2 before it finishes loading.
					ScrollContent sc = mScrollView.AddContent( SCROLL_LINE_INTERVAL );
					Loader.AePlayer.CreateAsync( "Ae/CommonListLine_GGHP", "Atlas/CommonList", delegate( Garrimex.AePlayer ae_line )
					{
						// 線を設定
						ae = ae_line;
						sc.m_Ae = ae;

						// セル情報を登録
						mCellList.Add( _index, new GGCell( _index, ae, mAtlasList, robot ) );

						// UI情報の設定
						this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );

						// 生成済みなら「セル２」を配置して更新を教える
						for( int i = _index + 1 ; i < _index + CELL_NUM_PER_LINE ; ++i )
						{
							if( mCellList.ContainsKey( i ) )
							{
								if( Compare == null ||
									mCellList[i].Robot.DUID != Compare.DUID )
								{
									sc.m_Ae[ "GGList" + ( ( i % CELL_NUM_PER_LINE ) + 1 ) ] = new Garrimex.AeLayerAe( mCellList[i].Ae );
								}
							}
						}
					});

					Loader.Atlas.CreateAsync( "Atlas/GGList/" + robot.RID, delegate( Garrimex.Atlas _gg_atlas )
					{
						atlasRobot = _gg_atlas;

						// UI情報の設定
						this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );
					}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
										// ロボットリストを閉じたさいにロボ情報の破棄は行われます

					if( robot.IsTeam )
					{
						HoldGirl girl = UserData.Teams[ robot.TeamNo ].Unit[ robot.TeamPos ].Girl;

						if( girl != null )
						{
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + girl.GID, delegate( Garrimex.Atlas _sg_atlas )
							{
								atlasGirl = _sg_atlas;

								// UI情報の設定
								this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );
							}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
												// ロボットリストを閉じたさいにロボ情報の破棄は行われます
						}
					}
				}

				// 偶数 + 1 なら「セル２」
				else
				{
					Loader.AePlayer.CreateAsync( "Ae/CommonListCell_GGHP", "Atlas/CommonList", delegate( Garrimex.AePlayer ae_cell )
					{
						ae = ae_cell;

						// 生成済みなら「セル２」を配置して更新を教える
						if( _index / CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count &&
							mScrollView.m_ScrollContents[ _index / CELL_NUM_PER_LINE ].m_Ae != null )
						{
							mScrollView.m_ScrollContents[ _index / CELL_NUM_PER_LINE ].m_Ae[ "GGList" + ( ( _index % CELL_NUM_PER_LINE ) + 1 ) ] = new Garrimex.AeLayerAe( ae );
						}

						// セル情報を登録
						mCellList.Add( _index, new GGCell( _index, ae, mAtlasList, robot ) );

						// UI情報の設定
						this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );
					});

					Loader.Atlas.CreateAsync( "Atlas/GGList/" + robot.RID, delegate( Garrimex.Atlas _gg_atlas )
					{
						atlasRobot = _gg_atlas;

						// UI情報の設定
						this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );
					}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
										// ロボットリストを閉じたさいにロボ情報の破棄は行われます

					if( robot.IsTeam )
					{
						HoldGirl girl = UserData.Teams[ robot.TeamNo ].Unit[ robot.TeamPos ].Girl;

						if( girl != null )
						{
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + girl.GID, delegate( Garrimex.Atlas _sg_atlas )
							{
								atlasGirl = _sg_atlas;

								// UI情報の設定
								this.SetUpNormalCell( ae, atlasRobot, atlasGirl, robot );
							}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
												// ロボットリストを閉じたさいにロボ情報の破棄は行われます
						}
					}
				}
			}
			else
			{
				// 偶数なら「セル１」を生成
				if( _index % CELL_NUM_PER_LINE == 0 )
				{
					ScrollContent sc = mScrollView.AddContent( SCROLL_LINE_INTERVAL );
					Loader.AePlayer.CreateAsync( "Ae/CommonListLine_GGHPCheckBox", "Atlas/CommonList", delegate( Garrimex.AePlayer ae_line )
					{
						// 線を設定
						ae = ae_line;
						sc.m_Ae = ae;

						// セル情報を登録
						mCellList.Add( _index, new GGCell( _index, ae, mAtlasList, robot ) );

						// UI情報の設定
						this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );

						// 生成済みなら「セル２」を配置して更新を教える
						for( int i = _index + 1 ; i < _index + CELL_NUM_PER_LINE ; ++i )
						{
							// Places an odd cell that finished first into this line's second check
							// slot.
							if( mCellList.ContainsKey( i ) )
							{
								if( Compare == null ||
									mCellList[i].Robot.DUID != Compare.DUID )
								{
									sc.m_Ae[ "GGCheckList" + ( ( i % CELL_NUM_PER_LINE ) + 1 ) ] = new Garrimex.AeLayerAe( mCellList[i].Ae );
								}
							}
						}
					});

					Loader.Atlas.CreateAsync( "Atlas/GGList/" + robot.RID, delegate( Garrimex.Atlas _gg_atlas )
					{
						atlasRobot = _gg_atlas;

						// UI情報の設定
						this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );
					}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
										// ロボットリストを閉じたさいにロボ情報の破棄は行われます

					if( robot.IsTeam )
					{
						HoldGirl girl = UserData.Teams[ robot.TeamNo ].Unit[ robot.TeamPos ].Girl;

						if( girl != null )
						{
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + girl.GID, delegate( Garrimex.Atlas _sg_atlas )
							{
								atlasGirl = _sg_atlas;

								// UI情報の設定
								this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );
							}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
												// ロボットリストを閉じたさいにロボ情報の破棄は行われます
						}
					}
				}
				// 偶数 + 1 なら「セル２」
				else
				{
					Loader.AePlayer.CreateAsync( "Ae/CommonListCell_GGHPCheckBox", "Atlas/CommonList", delegate( Garrimex.AePlayer ae_cell )
					{
						ae = ae_cell;

						// 生成済みなら「セル２」を配置して更新を教える
						if( _index / CELL_NUM_PER_LINE < mScrollView.m_ScrollContents.Count &&
							mScrollView.m_ScrollContents[ _index / CELL_NUM_PER_LINE ].m_Ae != null )
						{
							mScrollView.m_ScrollContents[ _index / CELL_NUM_PER_LINE ].m_Ae[ "GGCheckList" + ( ( _index % CELL_NUM_PER_LINE ) + 1 ) ] = new Garrimex.AeLayerAe( ae );
						}

						// セル情報を登録
						mCellList.Add( _index, new GGCell( _index, ae, mAtlasList, robot ) );

						// UI情報の設定
						this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );
					});

					Loader.Atlas.CreateAsync( "Atlas/GGList/" + robot.RID, delegate( Garrimex.Atlas _gg_atlas )
					{
						atlasRobot = _gg_atlas;

						// UI情報の設定
						this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );
					}, true, true );	// 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
										// ロボットリストを閉じたさいにロボ情報の破棄は行われます

					if( robot.IsTeam )
					{
						HoldGirl girl = UserData.Teams[ robot.TeamNo ].Unit[ robot.TeamPos ].Girl;

						if( girl != null )
						{
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + girl.GID, delegate( Garrimex.Atlas _sg_atlas )
							{
								atlasGirl = _sg_atlas;

								// UI情報の設定
								this.SetUpCheckCell( ae, atlasRobot, atlasGirl, robot );
							}, true, true );    // 同じロボットを何度か読みにいくので、ここでは既に読み込み済みならそのまま使う指定にしています
							                    // ロボットリストを閉じたさいにロボ情報の破棄は行われます
						}
					}
				}
			}

			// 再帰的にコレを繰り返していく
			if( _index + 1 < _max )
			{
				MakeSCContents( _index + 1, _max );
			}
		}
	}

	/// <summary>
	/// 一般的なセルの情報を設定する
	/// </summary>
	/// <param name="_ae">ロボットセルのAE</param>
	/// <param name="_atlasRobot">ロボットセルのアトラス</param>
	/// <param name="_atlasGirl">ロボットに装備しているガールの名前アトラス</param>
	/// <param name="_robot">セルに設定するロボット情報</param>
	private void SetUpNormalCell( Garrimex.AePlayer _ae, Garrimex.Atlas _atlasRobot, Garrimex.Atlas _atlasGirl, HoldRobot _robot )
	{
		// Setup waits until the AE and robot atlas exist, and, for a robot in a team with a girl,
		// also the girl atlas. Any other robot needs no girl atlas. Partial calls from the load
		// callbacks return without doing anything.
		if( _ae != null &&
			_atlasRobot != null &&
			( _atlasGirl != null || !_robot.IsTeam || UserData.Teams[ _robot.TeamNo ].Unit[ _robot.TeamPos ].Girl == null ) )
		{
			// Fills the cell from the robot using the list atlas, the committed sort category, and
			// GrayOut.
			CommonCellUtils.GGHPCell_Setup( _robot, _ae, mAtlasList, mSortInfo.Category, GrayOut );
			// Frame 0 of the per-robot atlas is the robot image, and frame 0 of the girl atlas is
			// the girl icon.
			_ae["GGPos"] = _atlasRobot[ 0 ];

			if( _atlasGirl != null )
			{
				_ae[ "GirlsIcon" ] = _atlasGirl[ 0 ];
			}

			// The cell starts playing only once every image it needs has been assigned.
			_ae.Play();
		}
	}

	/// <summary>
	/// チェックボックス付きのセルの情報を設定する
	/// </summary>
	/// <param name="_ae">ロボットセルのAE</param>
	/// <param name="_atlasRobot">ロボットセルのアトラス</param>
	/// <param name="_atlasGirl">ロボットに装備しているガールの名前アトラス</param>
	/// <param name="_robot">セルに設定するロボット情報</param>
	private void SetUpCheckCell( Garrimex.AePlayer _ae, Garrimex.Atlas _atlasRobot, Garrimex.Atlas _atlasGirl, HoldRobot _robot )
	{
		// Uses the same readiness rule as SetUpNormalCell: player, robot atlas, and a girl atlas
		// whenever the team slot holds a girl.
		if( _ae != null &&
			_atlasRobot != null &&
			( _atlasGirl != null || !_robot.IsTeam || UserData.Teams[ _robot.TeamNo ].Unit[ _robot.TeamPos ].Girl == null ) )
		{
			CommonCellUtils.GGHPCheckCell_Setup( _robot, _ae, mAtlasList, mSortInfo.Category );
			_ae[ "GGPos" ] = _atlasRobot[ 0 ];

			if( _atlasGirl != null )
			{
				_ae[ "GirlsIcon" ] = _atlasGirl[ 0 ];
			}

			// Robots are matched by DUID, so a CheckList entry counts even when it is a different
			// object for the same robot.
			if( CheckList.Count > 0 )
			{
				foreach( HoldRobot hr in CheckList )
				{
					// チェックリストにロボットが入っている
					if( hr!= null && _robot != null && hr.DUID == _robot.DUID )
					{
						// Turns on the selection frames for a checked robot; this method contains
						// no step that turns them off.
						_ae[ "SelectMaterial" ].Visible = true;
						_ae[ "SelectFrame1" ].Visible = true;
						_ae[ "SelectFrame2" ].Visible = true;
						_ae[ "SelectFrame3" ].Visible = true;
						_ae[ "SelectFrame4" ].Visible = true;
						_ae[ "SelectFrame5" ].Visible = true;
					}
				}
			}

			_ae.Play();
		}
	}


	/// <summary>
	/// 再生
	/// </summary>
	public void Play()
	{
		// Compare must be set before Play, because it selects the base screen that Main reads taps
		// from.
		if( Compare == null )
		{
			mAe[ (int)AE.BASE ].Play();
			mAeCurBase = mAe[ (int)AE.BASE ];
		}
		else
		{
			mAe[ (int)AE.BASE_COMPARE ].Play();
			mAeCurBase = mAe[ (int)AE.BASE_COMPARE ];
		}
	
		mAe[ (int)AE.SORT_BUTTON ].Play();

		// Either reuses the existing cells or moves to WAIT_LOADER for a rebuild.
		StartMakeSC();
	}

	/// <summary>
	/// 停止
	/// </summary>
	public void Stop()
	{
		// Forces LIST, stops every persistent player (including the sort panel), and hides the
		// list. Every mAe slot must be loaded.
		mState = STATE.LIST;

		for( int i = 0; i < mAe.Length ; ++i )
		{
			mAe[i].Stop();
		}

		CloseSC();
	}

	/// <summary>
	/// ローダーを止める(破棄直前に止害物を止めるため)
	/// </summary>
	public void StopMaking()
	{
		// Disables a busy BaseLoader and marks the list for rebuild, so the next Play starts over.
		if( BaseLoader.IsBusy )
		{
			BaseLoader.Enable = false;
		}
		mIsNew = true;
	}

	/// <summary>
	/// ロードタスクをクリアする
	/// </summary>
	public void ClearLoadTask()
	{
		// Performs the same cleanup as WAIT_LOADER: pending player loads, and robot atlases still
		// loading, are cleared; loaded ones stay cached.
		Loader.AePlayer.Clear();

		for( int i = 0 ; i < mGGList.Count ; i++ )
		{
			string key = "Atlas/GGList/" + mGGList[i].RID;
			Loader.Atlas atlas = Loader.Atlas.FindData( key );
			if( atlas != null )
			{
				if( !atlas.IsLoaded )
				{
					Loader.Atlas.Clear( key );
				}
			}
		}
	}

	/// <summary>
	/// スクロール可不可を設定
	/// </summary>
	/// <param name="_enable">スクロール可能か</param>
	public void SetScrollEnable( bool _enable )
	{
		// Affects only scrolling. Main's IsScrolling check and tap handling are unchanged.
		mScrollView.m_ScrollRect.enabled = _enable;
	}

	/// <summary>
	/// ベースリストに使用するロボットリストを設定する
	/// </summary>
	/// <param name="_base">ロボットリスト</param>
	public void SetBaseList( List<HoldRobot> _base )
	{
		// A null argument is ignored. Clear empties the previous list object itself, which matters
		// if a caller still holds it.
		if( _base != null )
		{
			mBaseList.Clear();
			mBaseList = _base;
			mIsNew = true;
		}
	}

	/// <summary>
	/// 指定したロボットセルのリストを取得する
	/// </summary>
	/// <param name="match">検索条件</param>
	/// <returns>見つけたロボットセルのリスト</returns>
	public List<GGCell> GetGGList( Predicate<GGCell> match )
	{
		// Walks keys 0..Count-1 through the indexer, so the compare cell is included as the last
		// key when Compare is set. It returns an empty list, not null.
		List<GGCell> ggList = new List<GGCell>();
		if( mCellList != null && mCellList.Count > 0 )
		{
			for( int i = 0 ; i < mCellList.Count ; i++ )
			{
				if( match( mCellList[ i ] ) )
				{
					ggList.Add( mCellList[ i ] );
				}
			}
		}
		return ggList;
	}

	/// <summary>
	/// ロボット情報の配列を取得する
	/// </summary>
	public HoldRobot[] GetGGArray()
	{
		// Returns null, not an empty array, when no cells exist. Element order follows the cell
		// keys, with the compare robot last when present.
		HoldRobot[] robotArr = null;
		if( mCellList != null && mCellList.Count > 0 )
		{
			robotArr = new HoldRobot[ mCellList.Count ];
			for( int i = 0 ; i < mCellList.Count ; i++ )
			{
				robotArr[ i ] = mCellList[ i ].Robot;
			}
		}
		return robotArr;
	}

	/// <summary>
	/// リストをリセットする
	/// (PrivateDataSet内での新着フラグのリセットを後でしたいとき用)
	/// </summary>
	public void ResetList()
	{
		// Only marks the list; the rebuild happens at the next Play or Update through StartMakeSC.
		mIsNew = true;
	}

	/// <summary>
	/// セルのモードを変える
	/// </summary>
	/// <param name="_mode">変えたいモード</param>
	public void SetCellMode( CELL_MODE _mode )
	{
		// Only pending. CheckSortChange sees the difference, so the next StartMakeSC rebuilds with
		// the new mode.
		mNextCellMode = _mode;
	}

	/// <summary>
	/// 決定・キャンセルのボタン表示 / 非表示
	/// </summary>
	/// <param name="_visible">表示状態</param>
	public void SetVisibleBottun( BUTTON _button, bool _visible )
	{
		// Both base screens are updated, so the choice holds whichever screen Play picks.
		if( _button == BUTTON.DECIDE )
		{
			mAe[ (int)AE.BASE ][ "DecisionButton" ].Visible = _visible;
			mAe[ (int)AE.BASE ][ "DecisionBtnFont" ].Visible = _visible;
			mAe[ (int)AE.BASE ][ "DecisionBtnFrame1" ].Visible = _visible;
			mAe[ (int)AE.BASE ][ "DecisionBtnFrame2" ].Visible = _visible;
			mAe[ (int)AE.BASE ][ "DecisionBtnFrame3" ].Visible = _visible;

			mAe[ (int)AE.BASE_COMPARE ][ "DecisionButton" ].Visible = _visible;
			mAe[ (int)AE.BASE_COMPARE ][ "DecisionBtnFont" ].Visible = _visible;
			mAe[ (int)AE.BASE_COMPARE ][ "DecisionBtnFrame1" ].Visible = _visible;
			mAe[ (int)AE.BASE_COMPARE ][ "DecisionBtnFrame2" ].Visible = _visible;
			mAe[ (int)AE.BASE_COMPARE ][ "DecisionBtnFrame3" ].Visible = _visible;
		}
		else
		{
			mAe[ (int)AE.BASE ][ "AllCancelButton" ].Visible = _visible;
			mAe[ (int)AE.BASE_COMPARE ][ "AllCancelButton" ].Visible = _visible;
		}
	}

	/// <summary>
	/// ヒントテキストをセットする
	/// </summary>
	/// <param name="_text">状態</param>
	public void SetHintText( string _text = null )
	{
		// A null or empty text hides the frames and clears the text on both screens; any other
		// text shows them.
		if( string.IsNullOrEmpty( _text ) )
		{
			mAe[ (int)AE.BASE ][ "HintFrame1" ].Visible = false;
			mAe[ (int)AE.BASE ][ "HintFrame2" ].Visible = false;
			mAe[ (int)AE.BASE ][ "HintFrame3" ].Visible = false;
			mAe[ (int)AE.BASE ][ "HintText" ].Visible   = false;
			mAe[ (int)AE.BASE ][ "HintText" ].String    = string.Empty;

			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame1" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame2" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame3" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "HintText" ].Visible   = false;
			mAe[ (int)AE.BASE_COMPARE ][ "HintText" ].String    = string.Empty;
		}
		else
		{
			mAe[ (int)AE.BASE ][ "HintFrame1" ].Visible = true;
			mAe[ (int)AE.BASE ][ "HintFrame2" ].Visible = true;
			mAe[ (int)AE.BASE ][ "HintFrame3" ].Visible = true;
			mAe[ (int)AE.BASE ][ "HintText" ].Visible   = true;
			mAe[ (int)AE.BASE ][ "HintText" ].String    = _text;

			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame1" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame2" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "HintFrame3" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "HintText" ].Visible   = true;
			mAe[ (int)AE.BASE_COMPARE ][ "HintText" ].String    = _text;
		}
	}

	/// <summary>
	/// 選択数テキストをセットする
	/// </summary>
	/// <param name="_num">選んだ数</param>
	/// <param name="_max">選べる総数</param>
	public void SetSelectNumText( int _num = -1, int _max = -1 )
	{
		// A negative argument hides the counter. When _num reaches _max the text goes to
		// SelectNum2, otherwise to SelectNum1. For example, (3, 5) shows "3/5" in SelectNum1 and
		// (5, 5) shows "5/5" in SelectNum2.
		if( _num < 0 || _max < 0 )
		{
			mAe[ (int)AE.BASE ][ "SelectNum1" ].Visible = false;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].Visible = false;
			mAe[ (int)AE.BASE ][ "StaSelectFrame" ].Visible = false;
			mAe[ (int)AE.BASE ][ "SelectNum1" ].String = string.Empty;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].String = string.Empty;

			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "StaSelectFrame" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].String = string.Empty;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].String = string.Empty;
		}
		else if( _num >= _max )
		{
			mAe[ (int)AE.BASE ][ "SelectNum1" ].Visible = false;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].Visible = true;
			mAe[ (int)AE.BASE ][ "StaSelectFrame" ].Visible = true;
			mAe[ (int)AE.BASE ][ "SelectNum1" ].String  = string.Empty;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].String  = _num + "/" + _max;

			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "StaSelectFrame" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].String  = string.Empty;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].String  = _num + "/" + _max;
		}
		else
		{
			mAe[ (int)AE.BASE ][ "SelectNum1" ].Visible = true;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].Visible = false;
			mAe[ (int)AE.BASE ][ "StaSelectFrame" ].Visible = true;
			mAe[ (int)AE.BASE ][ "SelectNum1" ].String  = _num + "/" + _max;
			mAe[ (int)AE.BASE ][ "SelectNum2" ].String  = string.Empty;

			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].Visible = false;
			mAe[ (int)AE.BASE_COMPARE ][ "StaSelectFrame" ].Visible = true;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum1" ].String  = _num + "/" + _max;
			mAe[ (int)AE.BASE_COMPARE ][ "SelectNum2" ].String  = string.Empty;
		}
	}

	/// <summary>
	/// 決定ボタンがタップされたか取得する
	/// </summary>
	/// <returns>タップされたかどうかの状態</returns>
	public bool TapDecide()
	{
		// Valid only for the most recent Main call, which resets it.
		return mTapButton[ (int)BUTTON.DECIDE ];
	}

	/// <summary>
	/// キャンセルボタンがタップされたか取得する
	/// </summary>
	/// <returns>タップされたかどうかの状態</returns>
	public bool TapCancel()
	{
		return mTapButton[ (int)BUTTON.CANCEL ];
	}

	/// <summary>
	/// セルがタップされたか取得する
	/// </summary>
	/// <returns>タップされたかどうかの状態</returns>
	public GGCell TapGG()
	{
		// Returns the tapped cell from the latest Main, or null.
		return mTapGG;
	}

	/// <summary>
	/// セルがロングタップされたか取得する
	/// </summary>
	/// <returns>ロングタップされたかどうかの状態</returns>
	public GGCell LongTapGG()
	{
		return mLongTapGG;
	}

	/// <summary>
	/// ソート条件を写す
	/// </summary>
	/// <param name="_sort">_アトラスに写したいカテゴリー</param>
	private void SetSort( SortInfo.CATEGORY _sort )
	{
		// Stores the pending category and gives the selected button its "2" sprite and every other
		// button its "1" sprite.
		this.mNextCategory = _sort;
		mAe[ (int)AE.SORT ][ "SortBtnID" ] = ( _sort == SortInfo.CATEGORY.ID ) ? mAtlasFilter[ "SortBtnID2" ] : mAtlasFilter[ "SortBtnID1" ];
		mAe[ (int)AE.SORT ][ "SortBtnName" ] = ( _sort == SortInfo.CATEGORY.NAME ) ? mAtlasFilter[ "SortBtnName2" ] : mAtlasFilter[ "SortBtnName1" ];
		mAe[ (int)AE.SORT ][ "SortBtnLV" ] = ( _sort == SortInfo.CATEGORY.LEVEL ) ? mAtlasFilter[ "SortBtnLV2" ] : mAtlasFilter[ "SortBtnLV1" ];
		mAe[ (int)AE.SORT ][ "SortBtnRank" ] = ( _sort == SortInfo.CATEGORY.RANK ) ? mAtlasFilter[ "SortBtnRank2" ] : mAtlasFilter[ "SortBtnRank1" ];
		mAe[ (int)AE.SORT ][ "SortBtnType" ] = ( _sort == SortInfo.CATEGORY.TYPE ) ? mAtlasFilter[ "SortBtnType2" ] : mAtlasFilter[ "SortBtnType1" ];
		mAe[ (int)AE.SORT ][ "SortBtnMaxHp" ] = ( _sort == SortInfo.CATEGORY.HP ) ? mAtlasFilter[ "SortBtnMaxHP2" ] : mAtlasFilter[ "SortBtnMaxHP1" ];
	}

	/// <summary>
	/// ソート方法を写す
	/// </summary>
	/// <param name="_order">_アトラスに写したいやり方</param>
	private void SetSortOrder( SortInfo.ORDER _order )
	{
		this.mNextOrder = _order;
		// The switch sprite follows the pending order: "SortSwitch2_1" for ascending and
		// "SortSwitch2_2" otherwise.
		mAe[ (int)AE.SORT ][ "SortBtnSwitch" ] = _order == SortInfo.ORDER.ASCEND ? mAtlasFilter[ "SortSwitch2_1" ] : mAtlasFilter[ "SortSwitch2_2" ];
	}

	/// <summary>
	/// フィルター条件を写す
	/// </summary>
	/// <param name="_type">写したいロボットのタイプ</param>
	private void SetFilterType( ROBOT_TYPE _type )
	{
		this.mNextType = _type;
		// Exactly one type button gets its "_2" sprite; NONE highlights SortType0.
		mAe[ (int)AE.SORT ][ "SortType0" ] = ( _type == ROBOT_TYPE.NONE )			? mAtlasFilter[ "SortType0_2" ] : mAtlasFilter[ "SortType0_1" ];
		mAe[ (int)AE.SORT ][ "SortType1" ] = ( _type == ROBOT_TYPE.ATTACKER )		? mAtlasFilter[ "SortType1_2" ] : mAtlasFilter[ "SortType1_1" ];
		mAe[ (int)AE.SORT ][ "SortType2" ] = ( _type == ROBOT_TYPE.SNIPER )			? mAtlasFilter[ "SortType2_2" ] : mAtlasFilter[ "SortType2_1" ];
		mAe[ (int)AE.SORT ][ "SortType3" ] = ( _type == ROBOT_TYPE.ELECTRONICWAR )	? mAtlasFilter[ "SortType3_2" ] : mAtlasFilter[ "SortType3_1" ];
		mAe[ (int)AE.SORT ][ "SortType4" ] = ( _type == ROBOT_TYPE.TANKER )			? mAtlasFilter[ "SortType4_2" ] : mAtlasFilter[ "SortType4_1" ];
	}

	/// <summary>
	/// フィルター条件を写す
	/// </summary>
	/// <param name="_custom">カスタム済みのみを表示するか</param>
	private void SetFilterCustom( bool _custom )
	{
		this.mNextCustom = _custom;
		// The custom and damage switches share the same pair of on/off sprites.
		mAe[ (int)AE.SORT ][ "SortCustom" ] = _custom ? mAtlasFilter[ "SortSwitch1_2" ] : mAtlasFilter[ "SortSwitch1_1" ];
	}

	/// <summary>
	/// フィルター条件を写す
	/// </summary>
	/// <param name="_noDamage">損傷なしのみを表示するか</param>
	private void SetFilterNoDamage( bool _noDamage )
	{
		this.mNextNoDamage = _noDamage;
		mAe[ (int)AE.SORT ][ "SortDamage" ] = _noDamage ? mAtlasFilter[ "SortSwitch1_2" ] : mAtlasFilter[ "SortSwitch1_1" ];
	}

    /// <summary>
    /// お気に入り条件を写す
    /// </summary>
    /// <param name="_fav">お気に入り内容</param>
    private void SetFilterFavorite(SortInfo.FAVORITE _fav)
    {
        this.mNextFavorite = _fav;
        // Exactly one favorite button gets its "_2" sprite, matching the pending value.
        mAe[(int)AE.SORT]["StatSelect0"] = ((_fav == SortInfo.FAVORITE.NONE) ? mAtlasFilter["SortFavorite0_2"] : mAtlasFilter["SortFavorite0_1"]);
        mAe[(int)AE.SORT]["StatSelect1"] = ((_fav == SortInfo.FAVORITE.FIRST) ? mAtlasFilter["SortFavorite1_2"] : mAtlasFilter["SortFavorite1_1"]);
        mAe[(int)AE.SORT]["StatSelect2"] = ((_fav == SortInfo.FAVORITE.SECOND) ? mAtlasFilter["SortFavorite2_2"] : mAtlasFilter["SortFavorite2_1"]);
        mAe[(int)AE.SORT]["StatSelect3"] = ((_fav == SortInfo.FAVORITE.THIRD) ? mAtlasFilter["SortFavorite3_2"] : mAtlasFilter["SortFavorite3_1"]);
        mAe[(int)AE.SORT]["StatSelect4"] = ((_fav == SortInfo.FAVORITE.EXCEPT) ? mAtlasFilter["SortFavorite4_2"] : mAtlasFilter["SortFavorite4_1"]);
    }

	/// <summary>
	/// ScrollViewを閉じる
	/// </summary>
	private void CloseSC()
	{
		// Velocity is zeroed so leftover scroll inertia does not carry on when the list reopens.
		mScrollView.m_Scrollbar.gameObject.SetActive( false );
		mScrollView.Stop();
		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	/// <summary>
	/// ScrollViewを作る
	/// </summary>
	private void StartMakeSC()
	{
		// ロボットベースリストが更新されていたら
		// または
		// ソート条件変更されたか
		if( mIsNew ||
			CheckSortChange() )
		{
			mState = STATE.WAIT_LOADER;

			mScrollView.Stop();
			mCanvas.enabled = false;
		}
		// 使い回し
		else
		{
			// 再構築チェック
			for( int i = 0 ; i < mCellList.Count ; i++ )
			{
				if( !mCellList.ContainsKey( i ) ||
					mCellList[ i ] == null ||
					mCellList[ i ].Ae == null || // なぜか破棄されている？
					mCellList[ i ].Atlas == null ||
					mCellList[ i ].Robot == null )
				{
					mIsNew = true;
					StartMakeSC();
					return; // 失敗してもう一度メイクへ
				}
			}

			mCanvas.enabled = true;
			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.m_Scrollbar.gameObject.SetActive( true );
			// Reused cells keep their players; only the scroll view and the compare cell restart.
			mScrollView.Play();

			if( Compare != null )
			{
				mAe[ (int)AE.CELL_COMPARE ].Play();
			}
		}
	}

	/// <summary>
	/// ロボットリストを作成する。
	/// </summary>
	private void SetGGList()
	{
		// Filters read the committed mSortInfo, so this must run after WAIT_LOADER copies the
		// pending values.
		mGGList.Clear();

		foreach( HoldRobot hr in mBaseList )
		{
			if( hr == null )
			{
				continue;
			}

			// フィルター
			if( mSortInfo.Type != ROBOT_TYPE.NONE )
			{
				if( hr.RobotType != mSortInfo.Type )
				{
					continue;
				}
			}

			// フィルター
			if( mSortInfo.Custom )
			{
				// With the custom filter on, robots whose User equals "NONE" are dropped.
				if( hr.User == "NONE" )
				{
					continue;
				}
			}

			// フィルター
			if( mSortInfo.Break )
			{
                // With the damage filter on, only robots at full HP are kept (HpNow not below
                // HpMax).
                if( hr.HpNow < hr.HpMax )
                {
                    continue;
                }
			}

            // フィルター（お気に入り）
            if( mSortInfo.Favorite != SortInfo.FAVORITE.NONE && mSortInfo.Favorite != SortInfo.FAVORITE.EXCEPT )
            {
                if (hr.Army != ( int )mSortInfo.Favorite )
                {
                    continue;
                }
            }
            // フィルター（お気に入り除外）
            if (mSortInfo.Favorite == SortInfo.FAVORITE.EXCEPT)
            {
                // EXCEPT keeps only robots whose Army is zero or below.
                if (hr.Army > 0)
                {
                    continue;
                }
            }

			mGGList.Add( hr );
		}

		// The label follows the committed category; any category not tested here gets the HP
		// label.
		if( mSortInfo.Category == SortInfo.CATEGORY.ID )
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_ID" ];
		}
		else if( mSortInfo.Category == SortInfo.CATEGORY.NAME )
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_NAME" ];
		}
		else if( mSortInfo.Category == SortInfo.CATEGORY.LEVEL )
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_LEVEL" ];
		}
		else if( mSortInfo.Category == SortInfo.CATEGORY.RANK )
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_RANK" ];
		}
		else if( mSortInfo.Category == SortInfo.CATEGORY.TYPE )
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_TYPE" ];
		}
		else
		{
			mAe[ (int)AE.SORT_BUTTON ][ "SortText" ].String = OriginData.SysTexts[ "SORTFILTER_LABEL_HP" ];
		}

		mGGList.Sort( delegate( HoldRobot a, HoldRobot b ) 
		{
			// ランクアップに必要な資金・素材の所持状況 (1:不足)
			int[] result = new int[2] { 0, 0 };

			// With GrayOut, a robot is marked 1 if the player cannot afford its next rank-up. The
			// rank-up data is read at index Rank - 1.
			if( this.GrayOut )
			{
				RobotRankUpData[] rankUpData = new RobotRankUpData[2]{
					OriginData.Robots[ a.RID ].RankUpData[ a.Rank - 1 ],
					OriginData.Robots[ b.RID ].RankUpData[ b.Rank - 1 ],
				};

				for( int i = 0 ; i < ( int )result.Length ; i++ )
				{
					if( UserData.Root.Credit < rankUpData[ i ].Price )
					{
						result[ i ] = 1;
					}

					// Materials are only checked when credit suffices. Entries equal to "NONE" are
					// skipped, and a missing or insufficient material marks the robot.
					if( result[ i ] == 0 )
					{
						HoldMaterial[] holdMat = new HoldMaterial[ 3 ];
						string[] matRId = new string[ 3 ];
						int[] matNum = new int[ 3 ];

						holdMat[ 0 ] = UserData.Materials.FindSameMaterial( rankUpData[ i ].Item1 );
						holdMat[ 1 ] = UserData.Materials.FindSameMaterial( rankUpData[ i ].Item2 );
						holdMat[ 2 ] = UserData.Materials.FindSameMaterial( rankUpData[ i ].Item3 );
						matRId[ 0 ] = rankUpData[ i ].Item1;
						matRId[ 1 ] = rankUpData[ i ].Item2;
						matRId[ 2 ] = rankUpData[ i ].Item3;
						matNum[ 0 ] = rankUpData[ i ].ItemNum1;
						matNum[ 1 ] = rankUpData[ i ].ItemNum2;
						matNum[ 2 ] = rankUpData[ i ].ItemNum3;

						for( int j = 0 ; j < ( int )matRId.Length ; j++ )
						{
							if( matRId[ j ] != "NONE" )
							{
								if( holdMat[ j ] == null ||
									holdMat[ j ].Count < matNum[ j ] )
								{
									result[ i ] = 1;
									break;
								}
							}
						}
					}
				}
			}

			// Affordable robots (0) come before lacking ones (1) whatever the order setting,
			// because this returns before any category key is compared.
			if( result[ 0 ] != result[ 1 ] )
			{
				return result[ 0 ] - result[ 1 ];
			}

			// A.ID
			if( mSortInfo.Category == SortInfo.CATEGORY.ID )
			{
				if( OriginData.Robots[ a.RID ].SortId != OriginData.Robots[ b.RID ].SortId )
				{
					// The factor is 1 when Order's integer value is 0 and -1 when it is 1, which
					// flips only the primary key. Later tie-breakers always ascend, and DUID ends
					// every chain so no two robots compare equal.
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( OriginData.Robots[ a.RID ].SortId - OriginData.Robots[ b.RID ].SortId );
				}
				if( a.Level != b.Level )
				{
					return a.Level - b.Level;
				}
				if( a.Rank != b.Rank )
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// B.名前
			if( mSortInfo.Category == SortInfo.CATEGORY.NAME )
			{
				if( OriginData.Robots[ a.RID ].NameSortId != OriginData.Robots[ b.RID ].NameSortId )
				{
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( OriginData.Robots[ a.RID ].NameSortId - OriginData.Robots[ b.RID ].NameSortId );
				}
				if( a.Level != b.Level )
				{
					return a.Level - b.Level;
				}
				if( a.Rank != b.Rank )
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// C.レベル
			if( mSortInfo.Category == SortInfo.CATEGORY.LEVEL )
			{
				if( a.Level != b.Level )
				{
					// Example: levels 10 and 7 with Order's value 1 give -1 * 3 = -3, so level 10
					// sorts first.
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( a.Level - b.Level );
				}
				if( a.RobotType != b.RobotType )
				{
					return ( int )a.RobotType - ( int )b.RobotType;
				}
				if( OriginData.Robots[ a.RID ].SortId != OriginData.Robots[ b.RID ].SortId )
				{
					return OriginData.Robots[ a.RID ].SortId - OriginData.Robots[ b.RID ].SortId;
				}
				if( a.Rank != b.Rank )
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// D.ランク
			if( mSortInfo.Category == SortInfo.CATEGORY.RANK )
			{
				if( a.Rank != b.Rank )
				{
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( a.Rank - b.Rank );
				}
				if( a.RobotType != b.RobotType )
				{
					return ( int )a.RobotType - ( int )b.RobotType;
				}
				if( OriginData.Robots[ a.RID ].SortId != OriginData.Robots[ b.RID ].SortId )
				{
					return OriginData.Robots[ a.RID ].SortId - OriginData.Robots[ b.RID ].SortId;
				}
				if( a.Level != b.Level )
				{
					return a.Level - b.Level;
				}
				return a.DUID - b.DUID;
			}
			// E.タイプ
			if( mSortInfo.Category == SortInfo.CATEGORY.TYPE )
			{
				if( a.RobotType != b.RobotType )
				{
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( ( int )a.RobotType - ( int )b.RobotType );
				}
				if( a.Level != b.Level )
				{
					return a.Level - b.Level;
				}
				if( OriginData.Robots[ a.RID ].SortId != OriginData.Robots[ b.RID ].SortId )
				{
					return OriginData.Robots[ a.RID ].SortId - OriginData.Robots[ b.RID ].SortId;
				}
				if( a.Rank != b.Rank )
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
			// F.HP
			{
				// Any category not matched above sorts by maximum HP.
				if( a.HpMax != b.HpMax )
				{
					return ( 1 - 2 * ( int )mSortInfo.Order ) * ( a.HpMax - b.HpMax );
				}
				if( a.Level != b.Level )
				{
					return a.Level - b.Level;
				}
				if( OriginData.Robots[ a.RID ].SortId != OriginData.Robots[ b.RID ].SortId )
				{
					return OriginData.Robots[ a.RID ].SortId - OriginData.Robots[ b.RID ].SortId;
				}
				if( a.Rank != b.Rank )
				{
					return a.Rank - b.Rank;
				}
				return a.DUID - b.DUID;
			}
		} );
    }

	/// <summary>
	/// ソートフィルターのUI情報を用意する
	/// 入る時用
	/// </summary>
	private void SetUpSortAe()
	{
		// Syncs the panel with the committed settings and resets the pending values to them on
		// entering SORT.
		SetSort( mSortInfo.Category );
		SetSortOrder( mSortInfo.Order );
		SetFilterType( mSortInfo.Type );
		SetFilterCustom( mSortInfo.Custom );
		SetFilterNoDamage( mSortInfo.Break );
        SetFilterFavorite(mSortInfo.Favorite);
	}

	/// <summary>
	/// ソートフィルターの設定が次回決定状況と違うか比較する
	/// </summary>
	/// <returns>違うならTrue,同じならFalse</returns>
	private bool CheckSortChange()
	{
		// Cell mode is compared too, so SetCellMode alone is enough to trigger a rebuild.
		return 
			mSortInfo.Category != mNextCategory ||
			mSortInfo.Order != mNextOrder ||
			mSortInfo.Type != mNextType ||
			mSortInfo.Custom != mNextCustom ||
			mSortInfo.Break != mNextNoDamage ||
            mSortInfo.Favorite != mNextFavorite ||
			mCellMode != mNextCellMode;
	}
};
