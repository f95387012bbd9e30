/*
 * Runs a collection browser scene with four categories of entries: girls, gears, arms and cooking.
 * Start builds a UI canvas with a scroll view, requests players and atlases asynchronously, and
 * registers menu buttons. UpdateMain is driven once per frame by mStep: it loads, waits for fades,
 * handles the category pick, rebuilds the scroll list, opens a per-category detail viewer,
 * optionally opens drop information, and finally leaves for another scene. The MakeXSC methods
 * request one player per entry and group them into rows, with the row index kept in mCellList. The
 * SetUpX methods fill a cell only once both its player and its atlases have arrived.
 */
using Garrimex;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Any use of the generic Dictionary&lt;int, AePlayer&gt; inside this class still resolves to the
/// collections type, because this class declares no type parameters.
/// </summary>
public class Dictionary : BaseScene
{
	/// <summary>
	/// Slot indexes into mAe. MAX is only the array size and never names a player.
	/// </summary>
	private enum AE : int
	{
		BG = 0,
		TOP,
		TITLE,
		LIST,

		MAX
	};

	/// <summary>
	/// States of the per-frame machine in UpdateMain. sTouchEv stores values as ints in Parameter,
	/// and they are cast back to STEP when a menu button is tapped. NONE has no case, so the
	/// machine idles there after QUIT.
	/// </summary>
	private enum STEP
	{
		NONE = 0,
		LOAD,
		INIT,
		FIN,

		TOP,
		MAKE_LIST,
		LIST,
		LOAD_DETAIL,
		DETAIL,
		LOAD_DROP_STATUS,
		DROP_STATUS,

		END,
		FOUT,
		QUIT,
	};

	/// <summary>
	/// Category shown in the list. NONE (-1) means no category has been built yet, so mType differs
	/// from any real choice the first time.
	/// </summary>
	private enum TYPE
	{
		NONE = -1,
		GIRL,
		GG,
		ARMS,
		COOKING,
		STORY,

		Length
	};
	/// <summary>
	/// Filled by the async callbacks in Start. The LOAD step waits for the loader to be idle before
	/// INIT reads these slots.
	/// </summary>
	private AePlayer[] mAe = new AePlayer[(int)AE.MAX];
	/// <summary>
	/// Holds title images and rarity star sprites; it is loaded from the dictionary atlas in Start.
	/// </summary>
	Garrimex.Atlas	mAtlas;
	/// <summary>
	/// Holds the frames, class icons and robot type icons used inside list cells.
	/// </summary>
	Garrimex.Atlas	mAtlasList;

	private Canvas mCanvas;
	private ScrollView mScrollView;

	/// <summary>
	/// Fetched once in Start. An entry's index in its list is also its key in mCellList and its
	/// TapArea index; index / row width picks its scroll row.
	/// </summary>
	private List<BookGirl>   mGirlList;
	private List<BookRobot>  mGGList;
	private List<BookArms>   mArmsList;
	private List<BookCooking>   mCookingList;

	/// <summary>
	/// Maps entry index to the player created for it. Keys are the indexes 0..Count-1, and both row
	/// players (first entry of a row) and single cell players are stored.
	/// </summary>
	private Dictionary<int, AePlayer>	mCellList;

	/// <summary>
	/// Index of the tapped entry in the current category list, or -1 before any tap. LOAD_DETAIL
	/// reads it after the detail viewer finishes loading.
	/// </summary>
	private int mTapIndex = -1;

	private GirlsDictionary	mGirlDic;	//!< 図鑑：美少女
	private GearDictionary	mGGDic;		//!< 図鑑：ギア
	private ArmsDictionary	mArmsDic;	//!< 図鑑：アームズ
	private CookingDictionary	mCookingDic;	//!< 図鑑：料理
	private DropStatus		mDropStatus;//!< 図鑑: ドロップ情報

	private string			mTapID;		//!< 素材アイコンをタップ した時の素材のID

	private STEP	mStep;
	/// <summary>
	/// Category whose cells currently exist. It changes only in MAKE_LIST, after the old category's
	/// atlases have been cleared.
	/// </summary>
	private TYPE	mType;
	/// <summary>
	/// Category the user asked for. MakeSC compares it with mType to decide whether the list must
	/// be rebuilt.
	/// </summary>
	private TYPE	mNextType;
	/// <summary>
	/// True until the first list is built, so the first category pick always rebuilds even if the
	/// types match.
	/// </summary>
	private bool	mIsNew;

	/// <summary>
	/// Menu button table handed to MainMenu.TEvSet. ReturnButton has no scene and STEP.NONE, and
	/// each step handles it specially. Every other entry carries STEP.END, so tapping it leaves for
	/// the named scene.
	/// </summary>
	static MainMenu.TEv[] sTouchEv =
	{
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ReturnButton",		null,			(int)STEP.NONE, false,	true, 			true),

		new MainMenu.TEv( MainMenu.TYPE.TOP, "CccButton",			"CCC",			(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuButton",			"SubMenu",		(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuMessage",			"Mail",			(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ResourceButton",		"Shop",			(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "StarBadgeButton",		"StarBadgeShop",(int)STEP.END, true),

		new MainMenu.TEv( MainMenu.TYPE.MAIN, "ShopButton",			"Shop",			(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "SortieButton",		"Sortie",		(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "TeamButton",			"Team",			(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "FactoryButton",		"Factory",		(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "StarLobbyButton",	"StarLobby",	(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "GachaButton",		"Gacha",		(int)STEP.END, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "QuestButton",		"Quest",		(int)STEP.END, true),
	};
	/// <summary>
	/// Scene loaded in QUIT. It is set by a menu button, by the return button on the top screen, or
	/// by the drop status Sortie callback.
	/// </summary>
	private string	mNextScene = null;
	/// <summary>
	/// When true, leaving uses the loading screen with tips instead of a fade-out.
	/// </summary>
	private bool	mUseLoader = false;
	/// <summary>
	/// Gate for the drawing block at the end of UpdateMain; it stays false until INIT has set up
	/// every player.
	/// </summary>
	private bool	mDraw = false;
	/// <summary>
	/// Latches a return tap in DETAIL. The actual close waits until the detail viewer has stopped
	/// sliding.
	/// </summary>
	private bool mTapReturn = false;

	//!< 初期化
	void Start()
	{
		// Every field is reset here, so the scene starts from LOAD with no category.
		mStep = STEP.LOAD;
		mType = mNextType = TYPE.NONE;
		mIsNew = true;
		mNextScene = null;
		mUseLoader = false;
		mDraw = false;
		mTapReturn = false;

		// Each list comes straight from the user log. The detail paths fetch fresh copies again
		// when an entry is opened.
		mGirlList	= UserData.ULog.GirlsGetList();
		mGGList		= UserData.ULog.RobotsGetList();
		mArmsList	= UserData.ULog.ArmsGetList();
		mCookingList	= UserData.ULog.CookingsGetList();
		// Emptied and refilled on every rebuild in MAKE_LIST.
		mCellList = new Dictionary<int, AePlayer>();
		mTapIndex = -1;

		/* スクロールビューをロード */
		{
			/* Canvas の生成 */
			GameObject obj = new GameObject();
			// The canvas only hosts the scroll view. The list frame itself is drawn by the AE.LIST
			// player through the layers swapped in at INIT.
			obj.name = "Canvas_CommonListDictionary";

			// Canvas コンポーネントを追加
			mCanvas = obj.AddComponent<Canvas>();
			// Screen-space-camera mode needs worldCamera, which is assigned below after the camera
			// component is added.
			mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
			mCanvas.pixelPerfect = false;

			// Canvas Scaler コンポーネントを追加
			CanvasScaler canvasScaler = obj.AddComponent<CanvasScaler>();
			canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			// UI is laid out for 1920x1080 and scaled to the real screen, matching width or
			// height.
			canvasScaler.referenceResolution = new Vector2( 1920, 1080 );
			canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
			canvasScaler.referencePixelsPerUnit = 100;

			// Graphic Raycaster コンポーネントを追加
			GraphicRaycaster graRaycaster = obj.AddComponent<GraphicRaycaster>();
			graRaycaster.ignoreReversedGraphics = true;
			graRaycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

			/* テンプレートからスクロールビューを作成 */
			GameObject scrollViewTemp = GameObject.Instantiate( Resources.Load("PkgPrefab/ScrollView/ScrollView") ) as GameObject;
			// The template is loaded from Resources and parented under the canvas object, so
			// destroying the canvas in OnDestroy removes it too.
			scrollViewTemp.name = "ScrollView";
			Garrimex.UnityEx.SetParent( scrollViewTemp, obj );
			scrollViewTemp.transform.localPosition = Vector3.zero;

			mScrollView = scrollViewTemp.GetComponent<ScrollView>();

			Camera cam = obj.AddComponent<Camera>();
			// The camera renders only the UI layer. SetLayerAll moves the canvas and its children
			// onto that layer so they are seen.
			cam.cullingMask = 1 << LayerMask.NameToLayer("UI");
			Dalrenex.Utility.SetLayerAll( obj, LayerMask.NameToLayer("UI") );
			// Depth 60 with a depth-only clear draws this camera after lower-depth cameras without
			// erasing their image.
			cam.depth = 60;
			cam.clearFlags = CameraClearFlags.Depth;
			cam.orthographic = true;
			// With an orthographic size of 1 and clip planes from -1 to 1, the canvas sits at
			// planeDistance 0, inside the clip range.
			cam.nearClipPlane = -1;
			cam.farClipPlane = 1;
			cam.orthographicSize = 1;

			mCanvas.worldCamera = cam;
			mCanvas.planeDistance = 0;
		}

		// Both atlases and all four players arrive through callbacks. Nothing reads them until
		// LOAD sees BaseLoader.IsBusy go false.
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Dictionary", ( Atlas atlas ) =>
			{
				mAtlas = atlas;
			});

		Loader.Atlas.CreateAsync("Atlas/CommonList", ( Atlas atlas ) =>
			{
				mAtlasList = atlas;
			});

		Loader.AePlayer.CreateAsync( "Ae/Menu_Bg", "Atlas/Menu_Bg",
									 ( AePlayer ap ) =>
										{
											mAe[(int)AE.BG] = ap;
										});

		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DictionaryTop", "Atlas/SubMenu/Dictionary",
									 ( AePlayer ap ) =>
										{
											mAe[(int)AE.TOP] = ap;
										});
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DictionaryTitle", "Atlas/SubMenu/Dictionary",
									 ( AePlayer ap ) =>
										{
											mAe[(int)AE.TITLE] = ap;
										});
		Loader.AePlayer.CreateAsync( "Ae/CommonList", "Atlas/CommonList",
									 ( AePlayer ap ) =>
										{
											mAe[(int)AE.LIST] = ap;
										});

		// Both menu bars load here and only start playing in INIT.
		MainMenu.Load( MainMenu.TYPE.TOP,  "Ae/Menu_Top",  "Atlas/Menu_Top" );
		MainMenu.Load( MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side" );

		// Registers the button table so MainMenu.Tap in UpdateMain can return matching entries.
		MainMenu.TEvSet( sTouchEv );
	}

	/// <summary>
	/// Releases what this scene owns: the mAe players, the canvas and its scroll view, and the drop
	/// status view. It also clears every loader before the base cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		/*  Nullチェックと
			Memberで持っているプレイヤーとオリジナルのプレイヤーの参照渡しの解除も忘れないように  */
		if( mAe != null )
		{
			for( int i = 0; i < (int)AE.MAX; i++ )
			{
				if( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			// Nulling the array makes a second call skip the loop.
			mAe = null;
		}
		if( mCanvas != null )
		{
			GameObject.Destroy( mCanvas.gameObject );
		}

		if( mDropStatus != null )
		{
			mDropStatus.Delete();
			mDropStatus = null;
		}

		// Drops whatever assets the loaders still hold, including row, cell and atlas requests
		// made by the MakeXSC methods.
		BaseLoader.ClearAll();

		base.OnDestroy();
	}
	
	public override void UpdateMain()
	{
		// Read once per frame before the switch, so every step sees the same tapped menu entry, or
		// null.
		MainMenu.TEv ev = MainMenu.Tap();

		switch( mStep )
		{
			case STEP.LOAD:
				// Waits until every async request from Start has completed, so all mAe slots and
				// both atlases are set before INIT uses them.
				if( BaseLoader.IsBusy == false )
				{
					// The players were already handed out through callbacks. Clearing the loader
					// caches afterwards does not affect the mAe references.
					BaseLoader.Complete();
					Loader.AeBinary.Clear();
					Loader.AePlayer.Clear();

					mStep = STEP.INIT;
				}
				break;
			// Runs once: starts the menus, hides the AE.LIST layers this screen never uses, starts
			// the background, top and title players, then shows the top hint.
			case STEP.INIT:
				{
					MainMenu.Play( MainMenu.TYPE.TOP,  Layer.FRONT );
					MainMenu.Play( MainMenu.TYPE.MAIN, Layer.FRONT );

					// 非アクティブ処理
					mAe[(int)AE.LIST]["TitleFont_1"].Visible = false;
					// These layers stay hidden for the life of the scene; SetUpX only touches the
					// cell players, not AE.LIST.
					mAe[(int)AE.LIST]["TitleObi1"].Visible = false;
					mAe[(int)AE.LIST]["TitleObi2"].Visible = false;
					mAe[(int)AE.LIST]["HintFrame1"].Visible = false;
					mAe[(int)AE.LIST]["HintFrame2"].Visible = false;
					mAe[(int)AE.LIST]["HintFrame3"].Visible = false;
					mAe[(int)AE.LIST]["HintText"].Visible = false;
					mAe[(int)AE.LIST]["SelectNum1"].Visible = false;
					mAe[(int)AE.LIST]["SelectNum2"].Visible = false;
					mAe[(int)AE.LIST]["StaSelectFrame"].Visible = false;
					mAe[(int)AE.LIST]["DecisionButton"].Visible = false;
					mAe[(int)AE.LIST]["DecisionBtnFont"].Visible = false;
					mAe[(int)AE.LIST]["DecisionBtnFrame1"].Visible = false;
					mAe[(int)AE.LIST]["DecisionBtnFrame2"].Visible = false;
					mAe[(int)AE.LIST]["DecisionBtnFrame3"].Visible = false;
					mAe[(int)AE.LIST]["AllCancelButton"].Visible = false;
					mAe[(int)AE.LIST]["SwitchArmsMain"].Visible = false;
					mAe[(int)AE.LIST]["SwitchArmsSub"].Visible = false;
					mAe[(int)AE.LIST]["SwitchArmsFrame_L"].Visible = false;
					mAe[(int)AE.LIST]["SwitchArmsFrame_R"].Visible = false;

					//スクロールビュー用のレイヤー
					mAe[(int)AE.LIST]["ListArea"] = new ScrollView.AeLayer( new ScrollView.AeLayer.DispFunc( mScrollView.DispScrollRect ) );
					// Together with the ListArea line above, this replaces two layers of the list
					// player with scroll-view draw callbacks. Drawing AE.LIST therefore also draws
					// the scroll rect and scrollbar in the list's layout.
					mAe[(int)AE.LIST]["ScrollBar"] = new ScrollView.AeLayer( new ScrollView.AeLayer.DispFunc( mScrollView.DispScrollbar ) );

					mAe[(int)AE.LIST]["CountFrame"].Visible = false;

					mAe[(int)AE.BG].Play();
					mAe[(int)AE.TOP].Play();
					mAe[(int)AE.TITLE].Play();
					mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_TOP"];

					//スクロールビュー非表示
					mCanvas.enabled = false;

					// Enables the drawing block at the bottom of UpdateMain from this frame on.
					mDraw = true;
					BgmPlayer.Play( "Bgm/bgm001",0.5f, true );
					// mUseLoader is still false from Start at this point, so the fade-in runs
					// here.
					if( !mUseLoader ){	Garrimex.Fade.In( 0.5f );	}
					mStep = STEP.FIN;
				}
				break;
			case STEP.FIN:
				// Waits for both the fade-in and the loading screen before input is accepted.
				if( Garrimex.Fade.Check() == false && Loader.Screen.IsWait == false )
				{
					Loader.Screen.Off();
					mStep = STEP.TOP;
				}
				break;
			// Top screen: a menu button either leaves the scene or, for Return, goes to SubMenu. A
			// category button stops the top player and starts the list.
			case STEP.TOP:

				if( ev != null )
				{
					if( ev.TouchLayer == "ReturnButton" )
					{
						mNextScene = "SubMenu";
						mStep = STEP.END;
						mUseLoader = true;
					}
					else
					{
						mNextScene = ev.SceneNext;
						// Every non-return entry in sTouchEv carries STEP.END, so this jumps to
						// the exit sequence.
						mStep = (STEP)ev.Parameter;
						mUseLoader = ev.UseLoader;
					}
				}
				else if( mAe[(int)AE.TOP]["SGBtn"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					// Each category button runs the same pattern. MakeList sets mStep, either to
					// MAKE_LIST for a rebuild or straight to LIST, before the title and hint
					// change to the chosen category.
					mNextType = TYPE.GIRL;
					mAe[(int) AE.TOP].Stop();
					MakeList();
					mAe[(int) AE.TITLE]["Title"] = (AeLayer) mAtlas["DictionaryTitle2"];
					mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_GIRLS"];
				}
				else if( mAe[(int)AE.TOP]["GGBtn"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mNextType = TYPE.GG;
					mAe[(int) AE.TOP].Stop();
					MakeList();
					mAe[(int) AE.TITLE]["Title"] = (AeLayer) mAtlas["DictionaryTitle3"];
					mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_GEAR"];
				}
				else if( mAe[(int)AE.TOP]["ArmsBtn"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mNextType = TYPE.ARMS;
					mAe[(int) AE.TOP].Stop();
					MakeList();
					mAe[(int) AE.TITLE]["Title"] = (AeLayer) mAtlas["DictionaryTitle4"];
					mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_ARMS"];
				}
				else if( mAe[(int)AE.TOP]["CookBtn"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mNextType = TYPE.COOKING;
					mAe[(int) AE.TOP].Stop();
					MakeList();
					mAe[(int) AE.TITLE]["Title"] = (AeLayer) mAtlas["DictionaryTitle5"];
					mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_COOKING"];
				}
				break;
			// Rebuilds the list once loading is idle. mType still names the previous category
			// here, so the atlases freed below are the old ones.
			case STEP.MAKE_LIST:
				if( BaseLoader.IsBusy == false )
				{
					Loader.AeBinary.Clear();
					Loader.AePlayer.Clear();

					//! 図鑑で読み込んだアトラスをクリア
					if( this.mType == TYPE.GIRL )
					{
						// Only entries with flag bit 2 loaded their own atlas. Every other entry
						// shares the UNKNOWN atlas, which is freed once after the loop.
						for( int i = 0; i < this.mGirlList.Count; i++ )	if( (mGirlList[ i ].Flag & 2) != 0 )	Loader.Atlas.Clear( "Atlas/GirlsHex/" + mGirlList[ i ].GID );
						Loader.Atlas.Clear( "Atlas/GirlsHex/UNKNOWN" );
					}
					else if( this.mType == TYPE.GG )
					{
						// Gears with bit 2 clear never loaded an atlas in MakeGGSC, so only the
						// revealed ones are freed.
						for( int i = 0; i < mGGList.Count; i++ )		if( (mGGList[ i ].Flag & 2) != 0 )		Loader.Atlas.Clear( "Atlas/GGList/" + mGGList[ i ].RID );
					}
					else if( this.mType == TYPE.ARMS )
					{
						for( int i = 0; i < mArmsList.Count; i++ )		if( (mArmsList[ i ].Flag & 2) != 0 )	Loader.Atlas.Clear( "Atlas/ArmsList/" + mArmsList[ i ].AID );
						// Every material icon path in the master list is cleared, whether or not
						// it was loaded.
						foreach( string MID in OriginData.Materials.List.Keys ) Loader.Atlas.Clear( OriginData.MaterialToIconPath( MID ) );
					}
					else if( this.mType == TYPE.COOKING )
					{
						// Cooking entries with bit 2 set loaded their dish atlas and their food
						// atlases. Foods are freed by walking the whole foods master list.
						for( int i = 0; i < mCookingList.Count; i++ )  if( (mCookingList[ i ].Flag & 2) != 0 )		Loader.Atlas.Clear( OriginData.CookToPath( mCookingList[ i ].CID ) );
						foreach( string FID in OriginData.Foods.List.Keys ) Loader.Atlas.Clear( OriginData.FoodsToPath( FID ) );
					}
					Garrimex.Graphic.Clear();
					Garrimex.Memory.Clear();

					mStep = STEP.LIST;
					// The category switch happens only after the old atlases are cleared. From
					// here on, list taps and cell setup use the new category.
					mType = mNextType;
					mIsNew = false;

					//スクロールビュー表示
					mCanvas.enabled = true;
					// Removes the old rows so the AddContent calls below start again from row 0.
					mScrollView.Clear();
					mScrollView.gameObject.SetActive( true );
					mScrollView.m_ScrollRect.enabled = true;
					mScrollView.m_Scrollbar.gameObject.SetActive( true );

					// A normalized position of 1.0 scrolls the rebuilt list to its top.
					mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;

					//生成した図鑑のAePlayerを破棄
					for( int i = 0; i < mCellList.Count; i++ ) mCellList[i].Delete();
					mCellList.Clear();

					BaseLoader.EnableGauge = false;
					if( this.mType == TYPE.GIRL )
					{
						// Each MakeXSC call recurses through the entries from 0, so all requests
						// for the whole list are issued in this one frame.
						this.MakeGirlSC( 0, mGirlList.Count );
					}
					if( this.mType == TYPE.GG )
					{
						this.MakeGGSC( 0, mGGList.Count );
					}
					if( this.mType == TYPE.ARMS )
					{
						this.MakeArmsSC( 0, mArmsList.Count );
					}
					if( this.mType == TYPE.COOKING )
					{
						this.MakeCookingSC( 0, mCookingList.Count );
					}
				}
				break;
			// List screen: Return goes back to the top screen. A tap on a revealed, displayed cell
			// opens its detail.
			case STEP.LIST:
				if( ev != null )
				{
					if( ev.TouchLayer == "ReturnButton" )
					{
						// StopList hides the list and scroll view but keeps the cells, so picking
						// the same category again takes the fast path in MakeSC.
						mStep = STEP.TOP;
						StopList();
						mAe[(int)AE.TOP].Play();
						mAe[(int) AE.TITLE]["Title"] = (AeLayer) mAtlas["DictionaryTitle1"];
						mAe[(int) AE.TITLE]["HintText"].String = OriginData.SysTexts["HINT_DICTIONARY_TOP"];
					}
					else
					{
						mNextScene = ev.SceneNext;
						mStep = (STEP)ev.Parameter;
						mUseLoader = ev.UseLoader;
					}
				}
				//画面内をタップされた際の変更
				else if( mScrollView.IsScrolling == false && mAe[(int) AE.LIST]["ListArea"].Tap && mCellList != null && 1 <= mCellList.Count )
				{
					// Only checked while the scroll view is not moving, so a drag does not open an
					// entry. The first cell reporting a tap wins because of the break below.
					for( int i = 0; i < mCellList.Count; i++ )
					{
						if( mCellList[i] != null && mCellList[i] != null && mCellList[i]["TapArea"].Tap )
						{
							//セル持ってないNOTNAMEがいる行をタップしてはいけない
							if( (this.mType == TYPE.GIRL && (mGirlList[i].Flag & 2) != 0 && mScrollView.m_ScrollContents[i / 6].IsDisp) ||
								(this.mType == TYPE.GG && (mGGList[i].Flag & 2) != 0 && mScrollView.m_ScrollContents[i / 2].IsDisp) ||
								(this.mType == TYPE.ARMS && (mArmsList[i].Flag & 2) != 0 && mScrollView.m_ScrollContents[i / 2].IsDisp) ||
								(this.mType == TYPE.COOKING && (mCookingList[i].Flag & 2) != 0 && mScrollView.m_ScrollContents[i / 2].IsDisp ) )
							{
								// Only entries with flag bit 2 set, in rows currently displayed,
								// open a detail. The row is i / 6 for girls and i / 2 otherwise;
								// for example, girl 13 is in row 2 and arms entry 5 is in row 2.
								StopList();

								mTapIndex = i;
								if( this.mType == TYPE.GIRL )
								{
									// After the first tap the viewer already exists. It is
									// refreshed in place and shown in this same frame; otherwise
									// it is created and LOAD_DETAIL waits for it.
									if( mGirlDic != null )
									{
										// The viewer gets a fresh list, and Index is set to the
										// tapped entry's position in it by matching GID. If no GID
										// matches, Index keeps its earlier value.
										List<BookGirl> WkBookGirl = UserData.ULog.GirlsGetList();

										mGirlDic.Girls = WkBookGirl;

										for( int i2 = 0; i2 < WkBookGirl.Count; i2++ )
										{
											if( mGirlList[mTapIndex].GID == WkBookGirl[i2].GID )
											{
												mGirlDic.Index = i2;
												break;
											}
										}

										mGirlDic.GirlLoadAsync( mGirlList[mTapIndex].GID, null );
										mGirlDic.DispOn();
										mStep = STEP.DETAIL;
									}
									else
									{
										// A new viewer starts loading here. Init, the list
										// hand-off and the first entry load happen in LOAD_DETAIL
										// once IsLoadComplete is true.
										mGirlDic = new GirlsDictionary();
										mGirlDic.Load();

										mStep = STEP.LOAD_DETAIL;
									}
								}
								else if( mType == TYPE.GG )
								{
									if( mGGDic != null )
									{
										List<BookRobot> WkBookRobot = UserData.ULog.RobotsGetList();

										mGGDic.Robot = WkBookRobot;
										for( int i2 = 0; i2 < WkBookRobot.Count; i2++ )
										{
											if( mGGList[mTapIndex].RID == WkBookRobot[i2].RID )
											{
												mGGDic.Index = i2;
												break;
											}
										}

										mGGDic.RobotLoadAsync( mGGList[mTapIndex].RID, null );
										mGGDic.DispOn();
										mStep = STEP.DETAIL;
									}
									else
									{
										mGGDic = new GearDictionary();
										mGGDic.Load();

										mStep = STEP.LOAD_DETAIL;
									}
								}
								else if( mType == TYPE.ARMS)
								{
									if( mArmsDic != null )
									{
										List<BookArms> WkBookArms = UserData.ULog.ArmsGetList();

										mArmsDic.Arms = WkBookArms;
										for( int i2 = 0; i2 < WkBookArms.Count; i2++ )
										{
											if( mArmsList[mTapIndex].AID == WkBookArms[i2].AID )
											{
												mArmsDic.Index = i2;
												break;
											}
										}

										mArmsDic.ArmsLoadAsync( mArmsList[mTapIndex].AID, null );
										mArmsDic.DispOn();
										mStep = STEP.DETAIL;
									}
									else
									{
										mArmsDic = new ArmsDictionary();
										mArmsDic.Load();

										mStep = STEP.LOAD_DETAIL;
									}
								}
								else if( mType == TYPE.COOKING)
								{
									if( mCookingDic != null )
									{
										List<BookCooking> WkBookCooking = UserData.ULog.CookingsGetList();

										mCookingDic.Cooking = WkBookCooking;
										for( int i2 = 0; i2 < WkBookCooking.Count; i2++ )
										{
											if( mCookingList[mTapIndex].CID == WkBookCooking[i2].CID )
											{
												mCookingDic.Index = i2;
												break;
											}
										}

										mCookingDic.CookingLoadAsync( mCookingList[mTapIndex].CID, null );
										mCookingDic.DispOn();
										mStep = STEP.DETAIL;
									}
									else
									{
										mCookingDic = new CookingDictionary();
										mCookingDic.Load();

										mStep = STEP.LOAD_DETAIL;
									}
								}
								// Stops the scan after the first matching cell so only one detail
								// opens per tap.
								break;
							}
						}
					}
				}
				break;
			// Finishes the first-time open: once the viewer's own load completes, it is
			// initialised under this scene's transform and then given the same list, index and
			// entry as the reuse path in LIST.
			case STEP.LOAD_DETAIL:
				if( mType == TYPE.GIRL )
				{
					if( mGirlDic.IsLoadComplete == true )
					{
						mGirlDic.Init( this.gameObject.transform );
						List<BookGirl> WkBookGirl = UserData.ULog.GirlsGetList();
						mGirlDic.Girls = WkBookGirl;

						for( int i = 0; i < WkBookGirl.Count; i++ )
						{
							if( mGirlList[mTapIndex].GID == WkBookGirl[i].GID )
							{
								mGirlDic.Index = i;
								break;
							}
						}

						mGirlDic.GirlLoadAsync( mGirlList[mTapIndex].GID, null );
						mGirlDic.DispOn();
						mStep = STEP.DETAIL;
					}
				}
				else if( mType == TYPE.GG )
				{
					if( mGGDic.IsLoadComplete == true )
					{
						mGGDic.Init( this.gameObject.transform );
						List<BookRobot> WkBookRobot = UserData.ULog.RobotsGetList();
						mGGDic.Robot = WkBookRobot;
						for( int i = 0; i < WkBookRobot.Count; i++ )
						{
							if( mGGList[mTapIndex].RID == WkBookRobot[i].RID )
							{
								mGGDic.Index = i;
								break;
							}
						}

						mGGDic.RobotLoadAsync( mGGList[mTapIndex].RID, null );
						mGGDic.DispOn();
						mStep = STEP.DETAIL;
					}
				}
				else if( mType == TYPE.ARMS )
				{
					if( mArmsDic.IsLoadComplete == true )
					{
						mArmsDic.Init( this.gameObject.transform );
						List<BookArms> WkBookArms = UserData.ULog.ArmsGetList();
						mArmsDic.Arms = WkBookArms;
						for( int i = 0; i < WkBookArms.Count; i++ )
						{
							if( mArmsList[mTapIndex].AID == WkBookArms[i].AID )
							{
								mArmsDic.Index = i;
								break;
							}
						}

						mArmsDic.ArmsLoadAsync( mArmsList[mTapIndex].AID, null );
						mArmsDic.DispOn();
						mStep = STEP.DETAIL;
					}
				}
				else if( mType == TYPE.COOKING)
				{
					if( mCookingDic.IsLoadComplete == true )
					{
						mCookingDic.Init( this.gameObject.transform );
						List<BookCooking> WkBookCooking = UserData.ULog.CookingsGetList();
						mCookingDic.Cooking = WkBookCooking;
						for( int i = 0; i < WkBookCooking.Count; i++ )
						{
							if( mCookingList[mTapIndex].CID == WkBookCooking[i].CID )
							{
								mCookingDic.Index = i;
								break;
							}
						}

						mCookingDic.CookingLoadAsync( mCookingList[mTapIndex].CID, null );
						mCookingDic.DispOn();
						mStep = STEP.DETAIL;
					}
				}
				break;
			// The viewer for mType runs its Main every frame. Return is handled in two phases: the
			// tap sets mTapReturn, and the close happens in a later frame once the viewer stops
			// sliding.
			case STEP.DETAIL:
				if( mType == TYPE.GIRL )
				{
					mGirlDic.Main();
					// In full mode the title, base and hint text are hidden; otherwise they are
					// shown. The hint lines and hint font are set to the opposite of IsFullMode in
					// both branches.
					if( mGirlDic.IsFullMode )
					{
						mAe[(int)AE.TITLE]["Title"].Visible = false;
						mAe[(int)AE.TITLE]["TitleBase"].Visible = false;
						mAe[(int)AE.TITLE]["HintText"].Visible = false;
						mAe[(int) AE.TITLE]["HintLine1"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine2"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine3"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine4"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine5"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintFont"].Visible = !mGirlDic.IsFullMode;
					}
					else
					{
						mAe[(int)AE.TITLE]["Title"].Visible = true;
						mAe[(int)AE.TITLE]["TitleBase"].Visible = true;
						mAe[(int)AE.TITLE]["HintText"].Visible = true;
						mAe[(int) AE.TITLE]["HintLine1"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine2"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine3"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine4"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintLine5"].Visible = !mGirlDic.IsFullMode;
						mAe[(int) AE.TITLE]["HintFont"].Visible = !mGirlDic.IsFullMode;
					}
				}
				else if( mType == TYPE.GG )
				{
					mGGDic.Main();
				}
				else if( mType == TYPE.ARMS )
				{
					mArmsDic.Main();
				}
				else if( mType == TYPE.COOKING )
				{
					mCookingDic.Main();
				}

				// A menu tap takes the whole frame. In the frame Return is tapped, the per-type
				// branches below do not run, so the close check starts on the next frame.
				if( ev != null )
				{
					if( ev.TouchLayer == "ReturnButton" )
					{
						mTapReturn = true;
					}
					else
					{
						mNextScene = ev.SceneNext;
						mStep = (STEP)ev.Parameter;
						mUseLoader = ev.UseLoader;
					}
				}
				else if( mType == TYPE.GIRL )
				{
					// Closing waits for IsSlide to be false so the viewer is not hidden mid-slide.
					// PlayList then shows the existing list again without a rebuild.
					if( mTapReturn == true && mGirlDic.IsSlide == false )
					{
						mTapReturn = false;
						mGirlDic.DispOff();
						mStep = STEP.LIST;

						PlayList();
					}
				}
				else if( mType == TYPE.GG )
				{
					if( mTapReturn == true && mGGDic.IsSlide == false )
					{
						mTapReturn = false;
						mGGDic.DispOff();
						mStep = STEP.LIST;

						PlayList();
					}
				}
				else if( mType == TYPE.ARMS )
				{
					if( mTapReturn == true && mArmsDic.IsSlide == false )
					{
						mTapReturn = false;
						mArmsDic.DispOff( true );
						mStep = STEP.LIST;

						PlayList();
					}
					// ドロップ情報
					else if( mArmsDic.TapIconMID != null )
					{
						// タップされた素材IDを保存
						mTapID = mArmsDic.TapIconMID;
						// The drop status view is created the first time an icon is tapped and
						// reused afterwards. The reuse path hides the arms view and shows the drop
						// information in the same frame.
						if( mDropStatus != null )
						{
							mStep = STEP.DROP_STATUS;
							mAe[(int) AE.TITLE].Stop();
							mArmsDic.DispOff( false );
							mDropStatus.DispOn( DropStatus.TYPE.MATERIAL, mTapID );
						}
						else
						{
							// Its Load runs asynchronously. LOAD_DROP_STATUS then finishes setup
							// and hides the detail view once IsLoadComplete is true.
							mDropStatus = new DropStatus();
							mDropStatus.Load();

							mStep = STEP.LOAD_DROP_STATUS;
						}
					}
				}
				else if( mType == TYPE.COOKING)
				{
					if( mTapReturn == true && mCookingDic.IsSlide == false )
					{
						mTapReturn = false;
						mCookingDic.DispOff();
						mStep = STEP.LIST;

						PlayList();
					}
					// ドロップ情報
					else if( mCookingDic.TapIconMID != null )
					{
						// タップされた素材IDを保存
						mTapID = mCookingDic.TapIconMID;
						// Same pattern as arms, but the drop view is opened for the food type with
						// the tapped id.
						if( mDropStatus != null )
						{
							mStep = STEP.DROP_STATUS;
							mAe[(int) AE.TITLE].Stop();
							mCookingDic.DispOff();
							mDropStatus.DispOn( DropStatus.TYPE.FOOD, mTapID );
						}
						else
						{
							mDropStatus = new DropStatus();
							mDropStatus.Load();

							mStep = STEP.LOAD_DROP_STATUS;
						}
					}
				}
				break;
			case STEP.LOAD_DROP_STATUS:
				// dropType stays MATERIAL for girls and gears, whose branches are empty. Arms also
				// use MATERIAL and cooking uses FOOD.
				if( mDropStatus.IsLoadComplete == true )
				{
					DropStatus.TYPE dropType = DropStatus.TYPE.MATERIAL;
					if( mType == TYPE.GIRL )
					{
					}
					else if( mType == TYPE.GG )
					{
					}
					else if( mType == TYPE.ARMS )
					{
						mArmsDic.DispOff( false );
						dropType = DropStatus.TYPE.MATERIAL;
					}
					else if( mType == TYPE.COOKING )
					{
						mCookingDic.DispOff();
						dropType = DropStatus.TYPE.FOOD;
					}

					mStep = STEP.DROP_STATUS;
					mAe[(int) AE.TITLE].Stop();
					mDropStatus.Init();
					mDropStatus.DispOn( dropType, mTapID );
					// This callback is attached only on this first-load path. The reused drop view
					// keeps it, so moving to Sortie works on later opens too.
					mDropStatus.OnChangeToSortie = ()=>
						{
							mNextScene	= "Sortie";
							mStep 		= STEP.END;
							mUseLoader	= true;
						};
				}
				break;
			// Drop screen: Return hides it, restarts the title player, and shows the arms or
			// cooking viewer again before going back to DETAIL.
			case STEP.DROP_STATUS:
				mDropStatus.Main();

				if( ev != null )
				{
					if( ev.TouchLayer == "ReturnButton" )
					{
						mStep = STEP.DETAIL;
						mDropStatus.DispOff();
						mAe[(int) AE.TITLE].Play();
						if( mType == TYPE.GIRL )
						{
						}
						else if( mType == TYPE.GG )
						{
						}
						else if( mType == TYPE.ARMS )
						{
							mArmsDic.DispOn();
						}
						else if( mType == TYPE.COOKING )
						{
							mCookingDic.DispOn();
						}
					}
					else
					{
						mNextScene = ev.SceneNext;
						mStep = (STEP)ev.Parameter;
						mUseLoader = ev.UseLoader;
					}
				}
				break;
			// Runs for one frame. It starts the fade-out only when no loading screen is used,
			// closes the drop view and the list, then waits in FOUT.
			case STEP.END:
				if( mUseLoader == false )
				{
					Garrimex.Fade.Out( 0.5f );
				}
				if( mDropStatus != null )
				{
					mDropStatus.DispOff();
				}
				StopList();

				// Also set in MakeSC while loads are pending.
				BaseLoader.Enable = false;
				mStep = STEP.FOUT;
				break;
			// Once the fade has finished, it shows tips on the loading screen when one is used and
			// removes the menu button table.
			case STEP.FOUT:
				if( Garrimex.Fade.Check() == false )
				{
					if( mUseLoader ){	Loader.Screen.OnTips(OriginData.GetTips());	}
					MainMenu.TEvClear();
					MainMenu.Stop( MainMenu.TYPE.TOP );
					MainMenu.Stop( MainMenu.TYPE.MAIN );

					mStep = STEP.QUIT;
				}
				break;
			case STEP.QUIT:
				// The next scene loads only when the loaders are idle. Setting NONE stops all
				// further steps, since NONE has no case.
				if( BaseLoader.IsBusy == false )
				{
					Garrimex.SceneManager.LoadScene( mNextScene );
					mStep = STEP.NONE;
				}
				break;
		}

		// Submission order matters: the background goes on the back layer first, then the top,
		// list, detail viewers and drop view, with the title player submitted last on the main
		// layer.
		if( mDraw )
		{
			Garrimex.Graphic.SetLayer( Layer.BACK );
			mAe[(int)AE.BG].Disp();
			Garrimex.Graphic.SetLayer( Layer.MAIN );
			mAe[(int)AE.TOP].Disp();
			mAe[(int)AE.LIST].Disp();

			if( mGirlDic != null )
			{
				mGirlDic.Disp();
			}

			if( mGGDic != null )
			{
				mGGDic.Disp();
			}

			if( mArmsDic != null )
			{
				mArmsDic.Disp();
			}

			if( mCookingDic != null )
			{
				mCookingDic.Disp();
			}

			if( mDropStatus != null )
			{
				mDropStatus.Disp();
			}

			mAe[(int) AE.TITLE].Disp();
		}
	}

	//! リストを作る
	void MakeList() { mAe[(int)AE.LIST].Play();  MakeSC();  }

	/// <summary>
	/// Resumes a list that StopList paused, reusing its cells and scroll position; only CloseSC's
	/// state is undone.
	/// </summary>
	void PlayList()
	{
		mAe[(int)AE.LIST].Play();

		mCanvas.enabled = true;
		//スクロールビューを復活
		mScrollView.m_ScrollRect.enabled = true;
		mScrollView.m_Scrollbar.gameObject.SetActive( true );
		mScrollView.Play();
	}

	//! リストを止める
	void StopList()
	{
		// Pauses the list player and the scroll view; the cells in mCellList and the scroll rows
		// are kept.
		mAe[(int)AE.LIST].Stop();

		//スクロールビュー停止
		CloseSC();
	}

	/// <summary>
	/// Zeroing the velocity stops any coasting scroll, so the list does not keep drifting while
	/// hidden.
	/// </summary>
	void CloseSC()
	{
		mScrollView.m_Scrollbar.gameObject.SetActive( false );
		mScrollView.Stop();

		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	//! スクロールビューの表示を作る
	void MakeSC()
	{
		// Rebuilds when the category changed or nothing has been built yet. For example, open
		// girls, return to the top, then pick girls again: mType equals mNextType and mIsNew is
		// false, so LIST resumes directly.
		if( mType != mNextType || mIsNew )
		{
			if( BaseLoader.IsBusy ){	BaseLoader.Enable = false;	}

			mStep = STEP.MAKE_LIST;
			mScrollView.Stop();
			mCanvas.enabled = false;
		}
		else
		{
			mCanvas.enabled = true;
			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.m_Scrollbar.gameObject.SetActive( true );
			mScrollView.Play();
			mStep = STEP.LIST;
		}
	}

	/// <summary>
	/// Handles one girl entry and then recurses for the next one, up to _max. Entries with index %
	/// 6 == 0 create a 256-high scroll row whose line player is slot 1; the others create single
	/// cell players for slots 2 to 6. For example, entry 8 lands in row 1 as "GirlsList3" (8 % 6 +
	/// 1).
	/// </summary>
	void MakeGirlSC( int _index, int _max )
	{
		BookGirl data_Girl = mGirlList[_index];
		AePlayer ae = null;
		Atlas atlas = null;

		if( data_Girl != null )
		{
			if( _index % 6 == 0 )
			{
				ScrollContent sc = mScrollView.AddContent( 256, null );
				Loader.AePlayer.CreateAsync( "Ae/CommonListLine_Girls", "Atlas/CommonList", ( ae_line ) =>
				{
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add( _index, ae );
					SetUpGirl( ae, atlas, data_Girl);
					// Callbacks can arrive in any order. The row attaches the cells of the same
					// row that already exist, and each later cell attaches itself to the row in
					// its own callback.
					for( int j = _index + 1; j < _index + 6; j++ )
					{
						if( mCellList.ContainsKey( j ) )	sc.m_Ae["GirlsList" + (j % 6 + 1)] = new AeLayerAe( mCellList[j] );
					}
				} );

				// Entries with bit 2 clear use the shared UNKNOWN atlas, so girls always have an
				// atlas and SetUpGirl needs both pieces in every case.
				if( (data_Girl.Flag & 2) == 0 )
					Loader.Atlas.CreateAsync( "Atlas/GirlsHex/UNKNOWN", ( _single ) =>
					{
						atlas = _single;
						// ae and atlas are locals captured by both callbacks. Each callback calls
						// SetUpGirl, and only the call that sees both set fills the cell.
						SetUpGirl( ae, atlas, data_Girl );
					}, true, true );
				else
					Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + data_Girl.GID, ( _single ) =>
					{
						atlas = _single;
						SetUpGirl( ae, atlas, data_Girl );
					}, true, true );
			}
			else
			{
				Loader.AePlayer.CreateAsync( "Ae/CommonListCell_Girls", "Atlas/CommonList", ( ae_cell ) =>
				{
					ae = ae_cell;
					// Attaches the cell only when its row exists and the row's player has arrived.
					// Otherwise the row callback picks the cell up from mCellList later.
					if( (int)(_index / 6) < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[(int)(_index / 6)].m_Ae != null )	mScrollView.m_ScrollContents[(int)(_index / 6)].m_Ae["GirlsList" + (_index % 6 + 1)] = new AeLayerAe( ae );
					mCellList.Add( _index, ae );
					SetUpGirl( ae, atlas, data_Girl);
				} );

				if( (data_Girl.Flag & 2) == 0 )
					Loader.Atlas.CreateAsync( "Atlas/GirlsHex/UNKNOWN", ( _single ) =>
					{
						atlas = _single;
						SetUpGirl( ae, atlas, data_Girl );
					}, true, true );
				else
					Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + data_Girl.GID, ( _single ) =>
					{
						atlas = _single;
						SetUpGirl( ae, atlas, data_Girl );
					}, true, true );
			}

			// One stack frame per entry, so the recursion depth equals the list length.
			if( _index + 1 < _max )	MakeGirlSC( _index + 1, _max );
		}
	}

	/// <summary>
	/// Same scheme as MakeGirlSC with two entries per row and 96-high rows. Only revealed entries
	/// (bit 2 set) load an atlas; unknown gears fill their cell with no atlas at all.
	/// </summary>
	void MakeGGSC( int _index, int _max )
	{
		BookRobot data_Robot = mGGList[_index];
		AePlayer ae = null;
		Atlas atlas = null;

		if( data_Robot != null )
		{
			if( _index % 2 == 0 )
			{
				ScrollContent sc = mScrollView.AddContent( 96, null );
				Loader.AePlayer.CreateAsync( "Ae/CommonListLine_GG", "Atlas/CommonList", ( ae_line ) =>
				{
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add( _index, ae );
					SetUpGG( ae, atlas, data_Robot);
					// With two per row the loop only runs for _index + 1, which fills "GGList2".
					for( int j = _index + 1; j < _index + 2; j++ )
					{
						if( mCellList.ContainsKey( j ) )		sc.m_Ae["GGList" + (j % 2 + 1)] = new AeLayerAe( mCellList[j] );
					}
				} );

				if( (data_Robot.Flag & 2) != 0 )
					Loader.Atlas.CreateAsync( "Atlas/GGList/" + data_Robot.RID, ( _atlas ) =>
					{
						atlas = _atlas;
						SetUpGG( ae, atlas, data_Robot );
					}, true, true );
			}
			else
			{
				Loader.AePlayer.CreateAsync( "Ae/CommonListCell_GG", "Atlas/CommonList", ( ae_cell ) =>
				{
					ae = ae_cell;
					if( (int)(_index / 2) < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae != null )		mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae["GGList" + (_index % 2 + 1)] = new AeLayerAe( ae );
					mCellList.Add( _index, ae );
					SetUpGG( ae, atlas, data_Robot);

					//スキル
					ae["SkillDetail"].Visible = false;
					ae["SkillBase"].Visible = false;
				} );

				if( (data_Robot.Flag & 2) != 0 )
					Loader.Atlas.CreateAsync( "Atlas/GGList/" + data_Robot.RID, ( _atlas ) =>
					{
						atlas = _atlas;
						SetUpGG( ae, atlas, data_Robot );

						//スキル
						if( ae != null )
						{
							// Cell players hide their skill layers after setup in whichever
							// callback runs. The player may still be null when the atlas arrives
							// first, hence the check.
							ae["SkillDetail"].Visible = false;
							ae["SkillBase"].Visible = false;
						}
					}, true, true );
			}

			if( _index + 1 < _max )	MakeGGSC( _index + 1, _max );
		}
	}

	/// <summary>
	/// Same two-per-row scheme as MakeGGSC with 144-high rows; only revealed arms load their atlas.
	/// </summary>
	void MakeArmsSC( int _index, int _max )
	{
		BookArms data_Arms = mArmsList[_index];
		AePlayer ae = null;
		Atlas atlas = null;

		if( data_Arms != null )
		{
			if( _index % 2 == 0 )
			{
				ScrollContent sc = mScrollView.AddContent( 144, null );
				Loader.AePlayer.CreateAsync( "Ae/CommonListLine_Arms", "Atlas/CommonList", ( ae_line ) =>
				{
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add( _index, ae );
					SetUpArms( ae, atlas, data_Arms );
					for( int j = _index + 1; j < _index + 2; j++ )
					{
						if( mCellList.ContainsKey( j ) )		sc.m_Ae["ArmsList" + (j % 2 + 1)] = new AeLayerAe( mCellList[j] );
					}
				} );

				if( (data_Arms.Flag & 2) != 0 )
					Loader.Atlas.CreateAsync( "Atlas/ArmsList/" + data_Arms.AID, ( _single ) =>
					{
						atlas = _single;
						SetUpArms( ae, atlas, data_Arms );
					}, true, true );
			}
			else
			{
				Loader.AePlayer.CreateAsync( "Ae/CommonListCell_Arms", "Atlas/CommonList", ( ae_cell ) =>
				{
					ae = ae_cell;
					if( (int)(_index / 2) < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae != null )		mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae["ArmsList" + (_index % 2 + 1)] = new AeLayerAe( ae );
					mCellList.Add( _index, ae );
					SetUpArms( ae, atlas, data_Arms );
				} );

				if( (data_Arms.Flag & 2) != 0 )
					Loader.Atlas.CreateAsync( "Atlas/ArmsList/" + data_Arms.AID, ( _single ) =>
					{
						atlas = _single;
						SetUpArms( ae, atlas, data_Arms );
					}, true, true );
			}

			if( _index + 1 < _max )	MakeArmsSC( _index + 1, _max );
		}
	}

	/// <summary>
	/// Same two-per-row scheme with 144-high rows. A revealed dish also loads one atlas per food,
	/// and SetUpCooking waits until all of them and the dish atlas have arrived.
	/// </summary>
	void MakeCookingSC( int _index, int _max )
	{
		BookCooking data_Cooking = mCookingList[_index];
		DataCooking cook = OriginData.Cookings[data_Cooking.CID];
		AePlayer ae = null;
		Atlas atlas = null;
		int foodsNum = 0;
		string[] foodIDs = { cook.Food1, cook.Food2, cook.Food3, cook.Food4 };
		// Counts the food ids that are not "NONE". Loading below uses the first foodsNum ids; for
		// example, with Food1=A, Food2=B and the rest "NONE", foodsNum is 2 and A and B fill slots
		// 0 and 1.
		for( int i = 0; i < 4; i++ )	{	if( foodIDs[i] != "NONE" )	foodsNum++;	}

		// Shared by all food callbacks of this entry. A null slot means that food is still
		// loading.
		Atlas[] foodsAtlas = new Atlas[foodsNum];

		if( data_Cooking != null )
		{
			if( _index % 2 == 0 )
			{
				ScrollContent sc = mScrollView.AddContent( 144, null );
				Loader.AePlayer.CreateAsync( "Ae/CommonListLine_Cook", "Atlas/CommonList", ( ae_line ) =>
				{
					ae = ae_line;
					sc.m_Ae = ae;
					mCellList.Add( _index, ae );
					SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
					for( int j = _index + 1; j < _index + 2; j++ )
					{
						if( mCellList.ContainsKey( j ) )		sc.m_Ae["CookList" + (j % 2 + 1)] = new AeLayerAe( mCellList[j] );
					}
				} );

				if( (data_Cooking.Flag & 2) != 0 )
				{
					Loader.Atlas.CreateAsync( OriginData.CookToPath( data_Cooking.CID ), ( _single ) =>
					{
						atlas = _single;
						SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
					}, true, true );
					for( int i = 0; i < foodsNum; i++ )
					{
						// A for loop shares one variable across iterations, so each callback needs
						// its own copy. Without it, every callback would write slot foodsNum.
						int count = i;
						Loader.Atlas.CreateAsync( OriginData.FoodsToPath( foodIDs[i] ), ( _food ) =>
						{
							foodsAtlas[count] = _food;
							SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
						}, true, true );
					}
				}
			}
			else
			{
				Loader.AePlayer.CreateAsync( "Ae/CommonListCell_Cook", "Atlas/CommonList", ( ae_cell ) =>
				{
					ae = ae_cell;
					if( (int)(_index / 2) < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae != null )		mScrollView.m_ScrollContents[(int)(_index / 2)].m_Ae["CookList" + (_index % 2 + 1)] = new AeLayerAe( ae );
					mCellList.Add( _index, ae );
					SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
				} );

				if( (data_Cooking.Flag & 2) != 0 )
				{
					Loader.Atlas.CreateAsync( OriginData.CookToPath( data_Cooking.CID ), ( _single ) =>
					{
						atlas = _single;
						SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
					}, true, true );
					for( int i = 0; i < foodsNum; i++ )
					{
						int count = i;
						Loader.Atlas.CreateAsync( OriginData.FoodsToPath( foodIDs[i] ), ( _food ) =>
						{
							foodsAtlas[count] = _food;
							SetUpCooking( ae, atlas, foodsAtlas, data_Cooking );
						}, true, true );
					}
				}
			}

			if( _index + 1 < _max )	MakeCookingSC( _index + 1, _max );
		}
	}

	/// <summary>
	/// Fills a girl cell once both the player and the atlas are present. The number comes from the
	/// master data's DictionaryID, and the icon is frame 0 of the entry's atlas. Unknown entries
	/// (bit 2 clear) get frame MemberFrame5 and no class icon.
	/// </summary>
	void SetUpGirl( AePlayer _ae, Atlas _atlas, BookGirl _girl)
	{
		if( _ae != null && _atlas != null )
		{
			_ae["Inactive"].Visible				= false;
			_ae["SelectMaterial"].Visible		= false;
			_ae["SelectFrame"].Visible			= false;
			_ae["TeamSelected"].Visible			= false;

			_ae["ParameterMax"].Visible			= false;
			_ae["DraftNum"].Visible				= false;
			_ae["DraftCrown"].Visible			= false;
			_ae["LeaderMark"].Visible			= false;
			_ae["LockMark"].Visible				= false;
			_ae["FindMark"].Visible				= false;

			_ae["ParameterBase"].Visible			= true;
			_ae["ParameterNO"].Visible			= true;
			_ae["NoText"].String				= OriginData.Girls[_girl.GID].DictionaryID.ToString();

			_ae["ParameterLV"].Visible			= false;
			_ae["LvText"].String				= string.Empty;
			_ae["LvMax"].Visible				= false;

			_ae["ParameterRank"].Visible		= false;
			for( int i = 1; i <= 8; i++ )
				_ae["Rank"+i].Visible			= false;

			_ae["ParameterSE"].Visible			= false;

			_ae["StaHole"].Visible				= false;
			for( int i = 1; i <= 5; i++ )
				_ae["StaChip"+i].Visible		= false;

			_ae["GirlsIcon"] = _atlas[0];
			if( (_girl.Flag & 2) == 0 )
			{
				_ae["New"].Visible				= false;
				_ae["AttackType_Icon"].Visible		= false;
				_ae["AttackType_GirlsFrame"] = mAtlasList["MemberFrame5"];
			}
			else
			{
				// The New mark shows only when flag bit 4 is clear.
				_ae["New"].Visible				= (_girl.Flag & 4) != 0 ? false : true;
				_ae["AttackType_Icon"].Visible		= true;
				// The class icon and frame names come from the girl's robot type through
				// RobotTypeToReplaceName.
				_ae["AttackType_Icon"] = mAtlasList[OriginData.RobotTypeToReplaceName( "ClassIcon", OriginData.Girls[_girl.GID].RobotType )];
				_ae["AttackType_GirlsFrame"] = mAtlasList[OriginData.RobotTypeToReplaceName( "MemberFrame", OriginData.Girls[_girl.GID].RobotType )];
			}

			_ae["FindNum"].String				= string.Empty;
			_ae["FindMark"].Visible				= false;

			_ae.Play();
		}
	}

	/// <summary>
	/// Runs only when the atlas's presence matches the revealed bit: a revealed gear needs its
	/// atlas, and an unknown one never loads one. For example, a revealed gear whose player arrives
	/// first is skipped until its atlas callback calls again.
	/// </summary>
	void SetUpGG( AePlayer _ae, Atlas _atlas, BookRobot _robot )
	{
		if( _ae != null && (((_robot.Flag & 2) != 0) == (_atlas != null)) )
		{
			_ae["LvFont"].Visible				= false;
			_ae["Lv"].String					= string.Empty;
			_ae["LvMax"].Visible				= false;

			// 図鑑番号
			_ae["No"].String				= OriginData.Robots[_robot.RID].DictionaryID.ToString();

			if( (_robot.Flag & 2) == 0 )
			{
				_ae["RobotType_Icon"].Visible		= false;
				_ae["NewMark"].Visible				= false;
				_ae["GGPos"].Visible				= false;

				for( int i = 1; i <= 8; i++ )
				{
					_ae["Rank"+i].Visible			= false;
				}

				_ae["Name"].String					= "????";
				_ae["ModelNo"].String				= string.Empty;
				_ae["OnlyName"].String				= string.Empty;
				_ae["OnlyName"].Visible				= false;
				_ae["SozaiOnlyName"].Visible		= false;
			}
			else
			{
				// The icon name is built from the robot type's number, e.g. number 3 gives
				// "RobotType3_2".
				_ae["RobotType_Icon"] = mAtlasList["RobotType" + OriginData.RobotTypeData.Dic[OriginData.Robots[_robot.RID].RobotType].Number + "_2"];
				_ae["NewMark"].Visible				= (_robot.Flag & 4) != 0 ? false : true;

				// Stars up to RankMin use ListRarityStar2, stars above RankMin up to RankMax use
				// ListRarityStar1, and the rest are hidden. With RankMin 2 and RankMax 5: stars
				// 1-2 use Star2, 3-5 use Star1, and 6-8 are hidden.
				for( int i = 1; i <= 8; i++ )
				{
					_ae["Rank"+i].Visible			= true;
					if( OriginData.Robots[_robot.RID].RankMax < i )
					{
						_ae["Rank"+i].Visible		= false;
					}
					else if( OriginData.Robots[_robot.RID].RankMin < i )
					{
						_ae["Rank"+i]				= mAtlas["ListRarityStar1"];
					}
					else
					{
						_ae["Rank"+i]				= mAtlas["ListRarityStar2"];
					}
				}

				// A user of "NONE" means no owner name; the empty string also makes the gauge
				// below its minimum width.
				string user =  OriginData.Robots[_robot.RID].User != "NONE" ? OriginData.Robots[_robot.RID].User : string.Empty;
				_ae["Name"].String					= OriginData.Robots[_robot.RID].Name;
				_ae["ModelNo"].String				= OriginData.Robots[_robot.RID].ModelNo;
				_ae["OnlyName"].String				= user;
				// Replaces the atlas layer with a gauge built from its texture, so the name
				// backing can be shown partially.
				_ae["SozaiOnlyName"]				= new AeLayerGaugeMirror( (_ae["SozaiOnlyName"] as AeLayerAtlas).Tex );
				(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = ( ( 0.04f ) + ( ( (float)user.Length / 20.0f ) * 0.96f ) );
				_ae["OnlyName"].Visible				= OriginData.Robots[_robot.RID].User != "NONE" ? true : false;
				_ae["SozaiOnlyName"].Visible		= OriginData.Robots[_robot.RID].User != "NONE" ? true : false;
				_ae["GGPos"] = _atlas[0];
			}
			_ae.Play();
		}
	}

	/// <summary>
	/// Same readiness guard as SetUpGG: a revealed arms entry needs its atlas, and an unknown one
	/// has none.
	/// </summary>
	void SetUpArms( AePlayer _ae, Atlas _atlas, BookArms _arms )
	{
		if( _ae != null && (((_arms.Flag & 2) != 0) == (_atlas != null)) )
		{
			DataArm arms = OriginData.Arms[_arms.AID];

			_ae["SubName"].String			= string.Empty;
			_ae["SubNameR"].String			= string.Empty;

			//! 共用チップ(所属部隊)	部隊名
			_ae["GirlsTeam"].String			= string.Empty;

			_ae["GirlsIcon"].Visible		= false;
			_ae["DPSFrame"].Visible			= false;
			_ae["ShieldFrame"].Visible		= false;
			_ae["ElectronFrame"].Visible	= false;
			_ae["RangeFrame"].Visible		= false;
			_ae["NoFrame"].Visible			= true;

			// 図鑑
			_ae["StatesText"].String		= OriginData.Arms[_arms.AID].DictionaryID.ToString();

			_ae["Inactive1"].Visible		= false;
			_ae["Inactive2"].Visible		= false;
			_ae["Inactive3"].Visible		= false;
			_ae["Inactive4"].Visible		= false;
			_ae["Inactive5"].Visible		= false;
			_ae["Inactive6"].Visible		= false;
			_ae["Inactive7"].Visible		= false;
			_ae["Inactive8"].Visible		= false;

			if( (_arms.Flag & 2) == 0 )
			{
				_ae["WeaponIcon"].Visible	= false;

				// Unknown entries show all four robot type slots in their "_1" form.
				for( int i = 0; i <= 3; i++ )
				{
					_ae["RobotType" + (i + 1)] = mAtlasList["RobotType" + (i + 1) + "_1"];
				}

				_ae["NewMark"].Visible		= false;

				_ae["Name"].String			= "????";

				_ae["Arms_Main"].Visible	= false;
				_ae["Arms_Sub"].Visible		= false;

				// Hides every resource type layer; the revealed branch shows only the matching
				// one.
				foreach( string type in UserData.Resource.Types )
				{
					_ae[type].Visible		= false;
				}

				_ae["CostNum"].String		= string.Empty;
				for( int i = 1; i <= 8; i++ )
				{
					_ae["Rank"+i].Visible	= false;
				}

				_ae["ElementType_Icon_1"].Visible = false;
				_ae["ElementType_Icon_2"].Visible = false;
				_ae["ElementType_Icon_3"].Visible = false;
				_ae["ElementType_Icon_4"].Visible = false;

				_ae["Range_Icon_1"].Visible	= false;
				_ae["Range_Icon_2"].Visible	= false;
				_ae["Range_Icon_3"].Visible	= false;
				_ae["ArmsPos"].Visible		= false;
			}
			else
			{
				_ae["WeaponIcon"] = mAtlasList[OriginData.WeaponIconPath[arms.Icon]];

				// 対応機種
				for( int i = 0; i <= 3; i++ )
				{
					// Bit i of RobotType selects slot i + 1. For example, RobotType 5 (binary
					// 0101) shows slots 1 and 3 with "_2" and slots 2 and 4 with "_1".
					if( (arms.RobotType & (1 << i)) == 0 )
					{
						_ae["RobotType" + (i + 1)]	= mAtlasList["RobotType" + (i + 1) + "_1"];
					}
					else
					{
						_ae["RobotType" + (i + 1)]	= mAtlasList["RobotType" + (i + 1) + "_2"];
					}
				}

				_ae["NewMark"].Visible		= (_arms.Flag & 4) != 0 ? false : true;

				_ae["Name"].String			= arms.Name;
				
				foreach( string type in UserData.Resource.Types )
				{
					// Exactly the layer whose resource TYPE equals the arms' resource type becomes
					// visible.
					_ae[type].Visible		= (UserData.Resource[type].TYPE == arms.ResourceType);
				}
				_ae["CostNum"].String		= arms.ResourceUse.ToString();

				// 武器タイプ
				switch( arms.WeaponType )
				{
					case WEAPON_TYPE.MAIN:
						_ae["Arms_Main"].Visible = true;
						_ae["Arms_Sub"].Visible = false;
					break;
					case WEAPON_TYPE.SUB:
						_ae["Arms_Main"].Visible = false;
						_ae["Arms_Sub"].Visible = true;
					break;
					case WEAPON_TYPE.DOUBLE:
						_ae["Arms_Main"].Visible = true;
						_ae["Arms_Sub"].Visible = true;
					break;
				}

				// ランク
				for( int i = 1; i <= 8; i++ )
				{
					_ae["Rank"+i].Visible		= true;
					if( arms.RankMax < i )
					{
						_ae["Rank"+i].Visible	= false;
					}
					else if( arms.Rank < i )
					{
						_ae["Rank"+i]			= mAtlas["ListRarityStar1"];
					}
					else if( arms.RankMin < i )
					{
						_ae["Rank"+i]			= mAtlas["ListRarityStar3"];
					}
					else
					{
						_ae["Rank"+i]			= mAtlas["ListRarityStar2"];
					}
				}

				// One element icon is shown per element value; any other value leaves all four
				// hidden.
				_ae["ElementType_Icon_1"].Visible = ( (arms.Element == ELEMENT_TYPE.PHYSICAL) ? true : false );
				_ae["ElementType_Icon_2"].Visible = ( (arms.Element == ELEMENT_TYPE.ENERGY) ? true : false );
				_ae["ElementType_Icon_3"].Visible = ( (arms.Element == ELEMENT_TYPE.GRAVITON) ? true : false );
				_ae["ElementType_Icon_4"].Visible = ( (arms.Element == ELEMENT_TYPE.OTHER) ? true : false );

				// The range type is computed once per icon from Range_crt; each icon shows for one
				// of near, middle and far.
				_ae["Range_Icon_1"].Visible	= ( GameCalc.GetArmsRangeType( arms.Range_crt ) == MOVE_TYPE.NEAR 	) ? true : false;
				_ae["Range_Icon_2"].Visible	= ( GameCalc.GetArmsRangeType( arms.Range_crt ) == MOVE_TYPE.MIDDLE ) ? true : false;
				_ae["Range_Icon_3"].Visible	= ( GameCalc.GetArmsRangeType( arms.Range_crt ) == MOVE_TYPE.FAR 	) ? true : false;

				_ae["ArmsPos"] = _atlas[0];
			}
			
			_ae.Play();
		}
	}

	/// <summary>
	/// Does nothing until the player exists. A revealed dish also needs its own atlas and every
	/// food atlas, so the last callback to arrive is the one that fills the cell.
	/// </summary>
	void SetUpCooking( AePlayer _ae, Atlas _atlas, Atlas[] _foods, BookCooking _cooking )
	{
		if( _ae == null ) return;
		if( (_cooking.Flag & 2) != 0 )
		{
			if( _atlas == null ) return;
			if( _foods == null ) return;
			for( int i = 0; i < _foods.Length; i++ )	{	if( _foods[i] == null ) return;	}
		}

		DataCooking cook = OriginData.Cookings[_cooking.CID];

		_ae["No"].String = OriginData.Cookings[_cooking.CID].DictionaryID.ToString();

		if( (_cooking.Flag & 2) == 0 )
		{
			_ae["Type"].String			= string.Empty;
			_ae["Name"].String			= "????";
			_ae["CookingEffect"].String	= string.Empty;

			_ae["NewMark"].Visible		= false;

			_ae["FoodPos1"].Visible		= false;
			_ae["FoodPos2"].Visible		= false;
			_ae["FoodPos3"].Visible		= false;
			_ae["FoodPos4"].Visible		= false;

			_ae["TimeFont"].Visible		= false;
			_ae["Time"].String			= string.Empty;

			_ae["CookPos"].Visible		= false;
		}
		else
		{
			// The label table maps the cooking type to a function, which is called to get the
			// text.
			_ae["Type"].String			= OriginData.CookingTypeToLabel[cook.Type]();
			_ae["Name"].String			= cook.Name;
			_ae["CookingEffect"].String = cook.Text;

			_ae["NewMark"].Visible		= (_cooking.Flag & 4) != 0 ? false : true;

			// Only the first _foods.Length food slots are set. With two foods, FoodPos1 and
			// FoodPos2 show frame 0 of their atlases, and FoodPos3 and FoodPos4 are left as the
			// template has them.
			for( int i = 0; i < _foods.Length; i++ )
			{
				_ae["FoodPos" + (i + 1)].Visible		= true;
				_ae["FoodPos" + (i + 1)] = _foods[i][0];
			}

			_ae["TimeFont"].Visible		= true;
			// Duration is shown followed by the unit suffix.
			_ae["Time"].String			= cook.Duration + "分";

			_ae["CookPos"].Visible		= true;
			_ae["CookPos"] = _atlas[0];
		}

		_ae.Play();
	}
}
