/*
 * Runs the weapon-development screen: the player picks a recipe, sees its credit and material
 * needs against what they hold, sends a build request to the server and views the weapon that
 * comes back. Each frame UpdateMain dispatches on the static sState to one Update handler; that
 * handler plays or stops AE players, changes sState, and then Disp draws. ResourceLoad fills mAe
 * and the atlases through asynchronous callbacks, which DispStart then reads, so those loads must
 * have finished before the screen opens. mSelectRecipeAID drives the ready panel and the server
 * request, mNewArms holds the server result for the result panel, and mTapReturn carries a
 * return-button press to whichever handler is current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


/// <summary>
/// 装備開発部屋
/// </summary>
public class ArmsBuild : BaseRoom
{
    /// <summary>
    /// 画面状態
    /// </summary>
    public enum STATE
    {
        /// <summary>
        /// Set while the build request is pending; UpdateMain has no case for it, so no handler
        /// runs until the ServerCheckFlag callback moves on to BUILD_FADE.
        /// </summary>
        NONE = 0,

        TOP,
        /// <summary>
        /// Waits for the loader to be idle, then either reuses the existing recipe list or creates
        /// one and moves to LOAD_RECIPE_LIST.
        /// </summary>
        START_RECIPE_LIST,
        /// <summary>
        /// Polls the newly created recipe list until its loading completes, then fills and shows
        /// it.
        /// </summary>
        LOAD_RECIPE_LIST,
        RECIPE_LIST,
        READY,    // 開発準備状態
        LOAD_RECIPE_STATUS,
        RECIPE_STATUS,	// レシピ詳細ステータス
        LOAD_DROP_STATUS,
        DROP_STATUS,	// ドロップ素材ステータス
        BUILD_FADE,         // 開発直前のフェード
        BUILD,              // 開発
        RESULT,             // 開発直後の結果表示
        RESULT_FADE,        // 開発直後の結果表示
        Length
    }
    /// <summary>
    /// AE一覧
    /// </summary>
    private enum AE : int
    {
        /// <summary>
        /// Each value indexes both mAe and the matching row of mAePathTbl, so the enum order must
        /// stay in step with the table.
        /// </summary>
        TOP = 0,
        TYPE,
        READY,
        INFO,
        /// <summary>
        /// Embedded into INFO's "ArmsInfoArea1" layer in DispStart, so it is drawn through INFO
        /// rather than directly in Disp.
        /// </summary>
        INFO_CELL1,
        INFO_CELL2,
        BUILD,
        RESULT,
        /// <summary>
        /// Embedded into RESULT's "Status" layer in DispStart and drawn through it.
        /// </summary>
        RESULT_CELL,

        /// <summary>
        /// Sizes mAe and bounds the load loop in ResourceLoad.
        /// </summary>
        Length,
    }

    /// <summary>
    /// AEのパス一覧
    /// </summary>
    private readonly PathTable[] mAePathTbl = new PathTable[]
    {
        new PathTable( "Ae/Factory/ArmsBuildResourceCellBefore" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildBtn" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildResourceCellAfter" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildResourceInfo" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildArmsCell" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildArmsCell2" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildResultBuid" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Factory/ArmsBuildResult" , "Atlas/Factory/ArmsBuild" ),
        new PathTable( "Ae/Status/ArmsStatus" , "Atlas/Status/ArmsStatus" ),
    };
    /// <summary>
    /// アリーナ相性に対応したアイコンへのPath一覧
    /// </summary>
    private readonly Dictionary<GG_MAKER, string> mCompanyNameTbl = new Dictionary<GG_MAKER, string>()
    {
        {GG_MAKER.NONE,		"CompanyLogo_1"},
        {GG_MAKER.ZEUS,		"CompanyLogo_2"},
        {GG_MAKER.CPI,		"CompanyLogo_1"},
        {GG_MAKER.AMATSU,	"CompanyLogo_3"},
    };
    /// <summary>
    /// 属性に対応したアイコンへのPath一覧
    /// </summary>
    private readonly Dictionary<ELEMENT_TYPE, string> mElementNameTbl = new Dictionary<ELEMENT_TYPE, string>()
    {
        { ELEMENT_TYPE.NONE,	   "AttributeIcon_1" },
        { ELEMENT_TYPE.PHYSICAL,   "AttributeIcon_1" },
        { ELEMENT_TYPE.ENERGY,	   "AttributeIcon_2" },
        { ELEMENT_TYPE.GRAVITON,   "AttributeIcon_3" },
        { ELEMENT_TYPE.OTHER,      "AttributeIcon_4" },
    };

    /// <summary>
    /// 射程に対応したアイコンへのPath一覧
    /// </summary>
    private readonly Dictionary<MOVE_TYPE, string> mRangeNameTbl = new Dictionary<MOVE_TYPE, string>()
    {
        { MOVE_TYPE.NONE,   "RangeIcon_1" },
        { MOVE_TYPE.NEAR,		 "RangeIcon_1" },
        { MOVE_TYPE.MIDDLE,	 "RangeIcon_2" },
        { MOVE_TYPE.FAR	,	     "RangeIcon_3" },
    };

    /// <summary>
    /// マテリアルの最大使用数
    /// </summary>
    private const int MAT_MAX = 6;

    /// <summary>
    /// 機体修得情報
    /// </summary>
    private readonly string[] robotTypeName = new string[]{
		"Assault",
		"Snipe",
		"Scout",
		"Tank",
	};


    /// <summary>
    /// フェイドを必要とする他シーンへ遷移する際にこれを書き換える
    /// </summary>
    public static STATE sState;

    /// <summary>
    /// ファクトリーアトラス
    /// </summary>
    private Garrimex.Atlas mAtlas;
    /// <summary>
    /// リザルトアトラス
    /// </summary>
    private Garrimex.Atlas mAtlasResult;
    /// <summary>
    /// 武器アイコンアトラス
    /// </summary>
    private Garrimex.Atlas mAtlasWeaponIcon;    
    /// <summary>
    /// 装備タイプアイコンアトラス
    /// </summary>
    private Garrimex.Atlas mAtlasEquipIcon;

    /// <summary>
    /// 選択されているレシピ
    /// </summary>
    private string mSelectRecipeAID;
    /// <summary>
    /// 開発可能か
    /// </summary>
    private bool mCanStart;
    /// <summary>
    /// 使用クレジット数
    /// </summary>
    private int mUseCredit;
    /// <summary>
    /// 使用素材MID一覧
    /// </summary>
    private List<string> mMIDList;
    /// <summary>
    /// 使用素材数
    /// </summary>
    private int[] mUseMatCount;

    /// <summary>
    /// 開発で新規獲得した機体
    /// </summary>
    private HoldArms mNewArms;
    /// <summary>
    /// サーバーに機体を開発したかの記録
    /// </summary>
    private bool mTapReturn = false;

    /// <summary>
    /// レシピ選択リスト
    /// </summary>
    private CommonListArmsRecipe mRecipeList;
    /// <summary>
    /// レシピステータス画面
    /// </summary>
    private ArmsRecipeStatus mArmsRecipeStatus;
    /// <summary>
    /// 長押ししたレシピ
    /// </summary>
    private CommonListArmsRecipe.ArmsRecipeCell mLongTapAid;

    /// <summary>
    /// ドロップ素材ステータス
    /// </summary>
    private DropStatus mDropStatus;
    /// <summary>
    /// タップされた素材画面id
    /// </summary>
    private string mTapMID;
    /// <summary>
    /// 指定した素材配列に所有が合格している素材
    /// </summary>
    private Dictionary<int, HoldMaterial> mMatDic;



    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Init()
    {

    }
    /// <summary>
    /// 破棄
    /// </summary>
    protected override void Quit()
    {
    }


    /// <summary>
    /// リソースロード
    /// </summary>
    public override void ResourceLoad()
	{
		// Allocated before any load starts, because the AePlayer callbacks below write into it by
		// index.
		mAe = new Garrimex.AePlayer[(int)AE.Length];
		//--- アトラスロード

		Loader.Atlas.CreateAsync("Atlas/Factory/ArmsBuild", atlas =>
		{
			// Atlas fields stay null until the loader invokes these callbacks.
			mAtlas = atlas;
		}, true, true);

		Loader.Atlas.CreateAsync("Atlas/Status/ArmsStatus", atlas =>
		{
			mAtlasResult = atlas;
		}, true, true);

		Loader.Atlas.CreateAsync("Atlas/CommonIcon/WeaponIcon", atlas =>
		{
			mAtlasWeaponIcon = atlas;
		}, true, true);

        Loader.Atlas.CreateAsync("Atlas/CommonIcon/EquipType", atlas =>
        {
            mAtlasEquipIcon = atlas;
        }, true, true);

        //--- Ae取得
        for (int i = 0; i < (int)AE.Length; i++)
		{
			// The for variable is shared across iterations, so each lambda needs its own copy;
			// without it a late callback could see i == 9 (AE.Length) and write outside mAe.
			int index = i;
			Loader.AePlayer.CreateAsync(mAePathTbl[index].binaryPath, mAePathTbl[index].atlasPath, ap => mAe[index] = ap);
		}

        mMIDList = new List<string>();
        mMIDList.Clear();

        // Keys are recipe slot indices (0 to 5), not material ids; filled by SetInfoToReadyAe.
        mMatDic = new Dictionary<int, HoldMaterial>();

        UserData.ArmsRecipe.ServerCheckFlag( null );
    }
    /// <summary>
    /// リソースデリート
    /// </summary>
    public override void ResourceDelete()
	{
		//--- 主軸AE
		if (mAe != null)
		{
			// Each created player is deleted and its slot nulled; slots whose load never completed
			// are skipped.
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

		//--- レシピ選択リスト
		if (mRecipeList != null)
		{
			// The list is destroyed here, whereas DispEnd only stops it so it can be replayed.
			mRecipeList.Destroy();
			mRecipeList = null;
		}

        //--- レシピステータス
        if (mArmsRecipeStatus != null)
        {
            mArmsRecipeStatus.Delete();
            mArmsRecipeStatus = null;
        }

        // ドロップ素材ステータス
        if (mDropStatus != null)
        {
            mDropStatus.Delete();
            mDropStatus = null;
        }

        // 使用素材リスト
        if (mMIDList != null)
        {
            mMIDList.Clear();
            mMIDList = null;
        }

        // 使用素材リスト
        if (mMatDic != null)
        {
            mMatDic.Clear();
            mMatDic = null;
        }
        

		//--- ファクトリーアトラス破棄
		mAtlas = null;
		mAtlasResult = null;
		mAtlasWeaponIcon = null;
		mAtlasEquipIcon = null;
		mUseMatCount = null;
		mSelectRecipeAID = null;
		mNewArms = null;
		mLongTapAid = null;
        mTapMID = null;

		// After the owned objects are released, the shared AePlayer, AeBinary and Atlas loader
		// stores are cleared.
		Loader.AePlayer.Clear();
        Loader.AeBinary.Clear( true );
        Loader.Atlas.Clear( true );
    }
    /// <summary>
    /// 表示開始
    /// </summary>
    public override void DispStart()
    {
        SetActive( true );
		MainMenu.TEvParam( "FactoryButton", "Factory", 0, true, true, true );
        MainMenu.TEvParam( "ReturnButton", true, true, true );

        // Only the AePlayer and AeBinary loaders are cleared here; the players already held in mAe
        // are kept, and the atlas loader is left alone.
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear( true );

        // The custom-select and custom-base controls on the TYPE layer are hidden each time the
        // screen opens.
        mAe[(int)AE.TYPE]["CustomSelectFont"].Visible = false;
		mAe[(int)AE.TYPE]["CustomSelectBtnL"].Visible = false;
		mAe[(int)AE.TYPE]["CustomSelectBtnC"].Visible = false;
		mAe[(int)AE.TYPE]["CustomSelectBtnR"].Visible = false;
		mAe[(int)AE.TYPE]["CustomSelectTapArea"].Visible = false;

		mAe[(int)AE.TYPE]["CustomBaseFont"].Visible = false;
		mAe[(int)AE.TYPE]["CustomBaseBtnL"].Visible = false;
		mAe[(int)AE.TYPE]["CustomBaseBtnC"].Visible = false;
		mAe[(int)AE.TYPE]["CustomBaseBtnR"].Visible = false;
		mAe[(int)AE.TYPE]["CustomBaseTapArea"].Visible = false;
        
		// The top screen starts with the start button in its "off" look.
		mAe[(int)AE.TOP]["StartBtnFont"] = mAtlas["StartOffBtnFont1"];
		mAe[(int)AE.INFO]["ArrowMarkS"].Visible = false;
        //--- 両腕対応
        mAe[(int)AE.INFO]["ArmsInfoArea1"] = new Garrimex.AeLayerAe( mAe[(int)AE.INFO_CELL1] );
        // INFO_CELL1 has just been placed inside INFO's ArmsInfoArea1 layer, so it is started here
        // once and Disp never draws it separately.
        mAe[(int)AE.INFO_CELL1].Play();
        //--- みやす
        mAe[(int)AE.RESULT]["Status"] = new Garrimex.AeLayerAe( mAe[(int)AE.RESULT_CELL] );
        // RESULT_CELL is nested into RESULT's Status layer the same way.
        mAe[(int)AE.RESULT_CELL].Play();

        //---ヒントの初期設置
        mAe[(int)AE.TOP]["HintFont"].String			= OriginData.SysTexts["HINT_ARMSBUILD_TOP"];
		mAe[(int)AE.TOP]["HintFont2"].String		= OriginData.SysTexts["HINT_ARMSBUILD_MATERIAL_ICON"];
		mAe[(int)AE.TOP]["CreditsText"].String		= OriginData.SysTexts["CREDIT"];
		mAe[(int)AE.TOP]["ItemText"].String			= OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		// The READY layer receives the same credit, item and material-icon texts as TOP, but uses
		// its own ready hint.
		mAe[(int)AE.READY]["HintFont"].String		= OriginData.SysTexts["HINT_ARMSBUILD_TOP_READY"];
		mAe[(int)AE.READY]["HintFont2"].String		= OriginData.SysTexts["HINT_ARMSBUILD_MATERIAL_ICON"];
		mAe[(int)AE.READY]["CreditsText"].String	= OriginData.SysTexts["CREDIT"];
		mAe[(int)AE.READY]["ItemText"].String		= OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		//---
		sState = STATE.TOP;
		// Selection and build results are reset each time the screen opens, so an earlier visit
		// never carries over.
		mSelectRecipeAID = null;
		mCanStart = false;
		mUseCredit = 0;
		// One required-count entry for each of the MAT_MAX (6) recipe slots.
		mUseMatCount = new int[MAT_MAX];
		mNewArms = null;
		mLongTapAid = null;

		//---
		mAe[(int)AE.TOP].Play();
		mAe[(int)AE.TYPE].Play();
    }
    /// <summary>
    /// 表示終了
    /// </summary>
    public override void DispEnd()
    {
        // Screen teardown when hidden; sub screens are stopped or switched off, not destroyed, so
        // they can be reused on the next DispStart.
        SetActive( false );

		//--- レシピ選択リスト
		if (mRecipeList != null)
		{
			// Stop rather than Destroy, so UpdateStartRecipeList can replay the same list later.
			mRecipeList.Stop();
		}

        MainMenu.TEvParam( "ReturnButton", false, false, false );
        // Every AE player is stopped, including the nested INFO_CELL and RESULT_CELL players.
        for ( int i = 0 ; i < mAe.Length ; ++i )
        {
            mAe[i].Stop();
        }

        //--- レシピステータス
        if (mArmsRecipeStatus != null)
        {
            mArmsRecipeStatus.DispOff();
        }

        // ドロップ素材ステータス
        if (mDropStatus != null)
        {
            mDropStatus.DispOff();
        }
    }
    /// <summary>
    /// Draws the six top-level AE players and any sub screens created so far; nested cells appear
    /// through their parent layers.
    /// </summary>
    public void Disp()
    {
        // Nothing is drawn while the GameObject is inactive.
        if ( gameObject.activeSelf )
        {
            mAe[(int)AE.TOP].Disp();
            mAe[(int)AE.TYPE].Disp();
            mAe[(int)AE.READY].Disp();
            mAe[(int)AE.INFO].Disp();
            mAe[(int)AE.RESULT].Disp();
            mAe[(int)AE.BUILD].Disp();

            //--- レシピ選択リスト
            if (mRecipeList != null)
            {
                mRecipeList.Disp();
            }

            //--- レシピステータス
            if (mArmsRecipeStatus != null)
            {
                mArmsRecipeStatus.Disp();
            }

            // ドロップ素材ステータス
            if (mDropStatus != null)
            {
                mDropStatus.Disp();
            }
        }
    }
    /// <summary>
    /// メイン
    /// </summary>
    protected override void UpdateMain()
    {
		// Handlers run only while IsActive; UpdateTop clears it when leaving for the factory top
		// room.
		if ( IsActive )
		{
			// STATE.NONE and Length have no case, so during the pending build request only drawing
			// continues.
			switch ( sState )
			{
			case STATE.TOP:					UpdateTop();				break;
			case STATE.START_RECIPE_LIST:	UpdateStartRecipeList();	break;
			case STATE.LOAD_RECIPE_LIST: 	UpdateLoadRecipeList();		break;
			case STATE.RECIPE_LIST:			UpdateRecipeList();			break;
			case STATE.LOAD_RECIPE_STATUS:	UpdateLoadRecipeStatus();	break;
			case STATE.RECIPE_STATUS:		UpdateRecipeStatus();		break;
			case STATE.LOAD_DROP_STATUS:	UpdateLoadDropStatus();		break;
			case STATE.DROP_STATUS:			UpdateDropStatus();			break;
			case STATE.READY:				UpdateReady();				break;
            case STATE.BUILD_FADE:          UpdateBuildFade();          break;
            case STATE.BUILD:				UpdateBuild();				break;
			case STATE.RESULT:				UpdateResult();				break;
			case STATE.RESULT_FADE:			UpdateResultFade();			break;
			}

			// 描画
			Disp();
		}
	}

    /// <summary>
    /// A value of -1 clears any room change requested earlier, for example by UpdateTop.
    /// </summary>
    public override void UpdateStart()
    {
        IsActive = true;
        ChangeRoom = -1;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
    }

    /// <summary>
    /// メニューの戻るボタンが押されたら呼ばれる
    /// </summary>
    public override void ReturnEnd()
	{
		// Only a flag is set here; the current state handler consumes it and resets it. BUILD and
		// RESULT do not read it, and UpdateResultFade clears it so a press made during the result
		// screen is not acted on later.
		mTapReturn = true;
	}

    /// <summary>
    /// レシピ画面のトップ
    /// </summary>
    private void UpdateTop()
	{
        // Return leaves for the factory top room; tapping the build area opens the recipe list.
        if (mTapReturn)
        {
            mTapReturn = false;
            ChangeRoom = (int)Factory.ROOM.TOP;
            IsActive = false;
        }
        else if (mAe[(int)AE.TYPE]["BuildSelectTapArea"].Tap)
		{
            TouchEffect.Se = "Se/sysse0002";
			
			// A list kept from an earlier visit is told to stop making before it is reopened.
			if ( mRecipeList != null )
				mRecipeList.StopMaking();
			
			sState = STATE.START_RECIPE_LIST;
		}
    }
    /// <summary>
    /// レシピ選択の開始
    /// </summary>
    private void UpdateStartRecipeList()
    {
        // The list is only opened or created once the loader is idle.
        if ( !BaseLoader.IsBusy )
        {
			// 以前選択の保存情報をクリアさせる
			if(mRecipeList!=null) mRecipeList.ClearLoadTask();

            // The list is being reused: the top and ready layers are stopped and the list is
            // played right away.
            if (mRecipeList != null)
            {
                sState = STATE.RECIPE_LIST;

                mAe[(int)AE.TOP].Stop();
                mAe[(int)AE.TYPE].Stop();
                mAe[(int)AE.READY].Stop();
                mAe[(int)AE.INFO].Stop();

                mRecipeList.Play();
            }
            else
            {
                // The loading gauge is hidden before a new list is created; its loading is polled
                // in LOAD_RECIPE_LIST.
                BaseLoader.EnableGauge = false;
                mRecipeList = new CommonListArmsRecipe();
                sState = STATE.LOAD_RECIPE_LIST;
            }
		}
    }
    /// <summary>
    /// レシピ選択のロード
    /// </summary>
    private void UpdateLoadRecipeList()
    {
        // The base list holds each arm whose master data allows user making and whose user recipe
        // is enabled; an arm failing either check is left out.
        if (mRecipeList.IsLoadComplete)
        {
			List<string> baseList = new List<string>();
			var keys = OriginData.Arms.GetKeys();
			for( int i = 0; i < keys.Length; ++i ) {
				if (
					OriginData.Arms[ keys[i] ].UserCanMake &&
					UserData.ArmsRecipe[ keys[i] ].Enable
				) {
						baseList.Add( keys[i] );
				}
			}

            // Init and SetBaseList run only on this first load; later reopenings go through
            // UpdateStartRecipeList and reuse the same contents.
            mRecipeList.Init("ArmsBuild");
            mRecipeList.SetBaseList( baseList );
            mRecipeList.SetHintText( OriginData.SysTexts["HINT_ARMSBUILD_RECIPE_LIST"] );

            sState = STATE.RECIPE_LIST;

            mAe[(int)AE.TOP].Stop();
            mAe[(int)AE.TYPE].Stop();
            mAe[(int)AE.READY].Stop();
            mAe[(int)AE.INFO].Stop();

            mRecipeList.Play();
        }
    }
    /// <summary>
    /// レシピ選択
    /// </summary>
    private void UpdateRecipeList()
	{
        // Scrolling is disabled during the tutorial.
        mRecipeList.SetScrollEnable( !UserData.Root.IsTutorial );
        // Main runs before the taps are read, so LongTapArms and TapRecipe reflect this frame.
        mRecipeList.Main();

        // On return, the previous screen depends on whether a recipe is selected: none goes back
        // to TOP, otherwise back to READY with that recipe redrawn.
        if (mTapReturn)
        {
            mTapReturn = false;

            if (mSelectRecipeAID == null)
            {
                mRecipeList.Stop();

                sState = STATE.TOP;

                mAe[(int)AE.TOP].Play();
                mAe[(int)AE.TYPE].Play();
            }
            else
            {
                mRecipeList.Stop();

                sState = STATE.READY;

                mAe[(int)AE.READY].Play();
                mAe[(int)AE.INFO].Play();
                SetInfoToReadyAe();
            }
        }
		else if ( mRecipeList.LongTapArms() != null )
		{
			// A long tap opens the recipe status screen. It receives the list's whole AID array
			// and the tapped cell's index as well as that cell's AID.
			mLongTapAid = mRecipeList.LongTapArms();

			// The status screen is reused once created; the first time it is created and loaded,
			// and the same setup runs in UpdateLoadRecipeStatus after Init.
			if (mArmsRecipeStatus != null)
			{
                sState = STATE.RECIPE_STATUS;

				mRecipeList.Stop();
				mArmsRecipeStatus.Aid = mRecipeList.GetAIDArray();
				mArmsRecipeStatus.Index = mLongTapAid.Index;
				mArmsRecipeStatus.ArmsLoadAsync(mLongTapAid.AID, null);
				mArmsRecipeStatus.DispOn();
			}
			else
			{
				mArmsRecipeStatus = new ArmsRecipeStatus();
				mArmsRecipeStatus.Load();
				sState = STATE.LOAD_RECIPE_STATUS;
			}
		}
		else if (mRecipeList.TapRecipe() != null)
		{
            // A plain tap selects the recipe and opens the ready panel.
            TouchEffect.Se = "Se/sysse0008";
            mRecipeList.Stop();

            sState = STATE.READY;
			
            mAe[(int)AE.READY].Play();
            mAe[(int)AE.INFO].Play();

			
			// This must be set before SetInfoToReadyAe, which reads mSelectRecipeAID to fill the
			// panel.
			mSelectRecipeAID = mRecipeList.TapRecipe().AID;
            
			SetInfoToReadyAe();
        }
    }
    /// <summary>
    /// レシピステータスのロード
    /// </summary>
    private void UpdateLoadRecipeStatus()
    {
        // Init runs only after the first load; the rest matches the reuse path in
        // UpdateRecipeList.
        if (mArmsRecipeStatus.IsLoadComplete)
        {
            sState = STATE.RECIPE_STATUS;

            //---
            mRecipeList.Stop();

            mArmsRecipeStatus.Init();
            mArmsRecipeStatus.Aid = mRecipeList.GetAIDArray();
            mArmsRecipeStatus.Index = mLongTapAid.Index;
            mArmsRecipeStatus.ArmsLoadAsync(mLongTapAid.AID, null);
            mArmsRecipeStatus.DispOn();
        }
    }
    /// <summary>
    /// レシピステータス
    /// </summary>
    private void UpdateRecipeStatus()
    {
        mArmsRecipeStatus.Main();

        // Return is ignored while the status panel is sliding; the flag stays set and is handled
        // on the first frame after sliding stops.
        if (!mArmsRecipeStatus.IsSlide && mTapReturn)
        {
            mTapReturn = false;
            mArmsRecipeStatus.DispOff();

            mRecipeList.Play();

            sState = STATE.RECIPE_LIST;
        }
    }
    /// <summary>
    /// 開発準備画面
    /// </summary>
    private void UpdateReady()
	{
        // Return drops the selection and goes back to TOP.
        if (mTapReturn)
        {
            mTapReturn = false;

            mSelectRecipeAID = null;

            sState = STATE.TOP;

            mAe[(int)AE.TOP].Play();
            mAe[(int)AE.TYPE].Play();

            mAe[(int)AE.READY].Stop();
            mAe[(int)AE.INFO].Stop();
        }
        else if (mAe[(int)AE.READY]["StartBtn"].Tap && mCanStart)
		{
            // The start tap counts only when SetInfoToReadyAe found enough credit and materials
            // and IsMaxOver was false.
            TouchEffect.Se = "Se/sysse0002";

            // NONE stops all handlers until the ServerCheckFlag callback below moves on to
            // BUILD_FADE.
            sState = STATE.NONE;

			//機体開発を行う
			ConnectServer( null );

            // The move to BUILD_FADE happens in this ServerCheckFlag callback, not in the build
            // API callback that sets mNewArms.
            UserData.ArmsRecipe.ServerCheckFlag(() =>
            {
				sState = STATE.BUILD_FADE;
                Garrimex.Fade.Out(0.3f);
            });
        }
        #region ChangeBtnTap
        else if (mAe[(int)AE.INFO_CELL1]["ChangeBtn"].Tap)
        {
            // The change button reopens the recipe list but keeps mSelectRecipeAID, so returning
            // from the list comes back to READY.
            TouchEffect.Se = "Se/sysse0002";

            if (mRecipeList != null)
                mRecipeList.StopMaking();

            sState = STATE.START_RECIPE_LIST;
        }
        #endregion
        else
		{
			// Slot i is shown on the layers numbered i + 1, for example slot 0 on ItemIcon1.
			for (int i = 0; i < MAT_MAX; i++)
			{
				if (mAe[(int)AE.READY]["ItemIcon" + (i + 1).ToString()].Tap)
				{
					// 素材がintractableな時のみ動かす
					if ( mAe[(int)AE.READY]["ItemIcon" + (i + 1).ToString()].Visible )
					{
						TouchEffect.Se = "Se/sysse0002";

						if (mRecipeList != null)
							mRecipeList.StopMaking();

						mTapMID = mMIDList[i];

						// The drop-status screen is reused once created; the first time, it is
						// loaded and shown from UpdateLoadDropStatus.
						if (mDropStatus != null)
						{
							sState = STATE.DROP_STATUS;

							mAe[(int)AE.READY].Stop();
							mAe[(int)AE.INFO].Stop();
							mDropStatus.DispOn(DropStatus.TYPE.MATERIAL, mTapMID);
						}
						else
						{
							mDropStatus = new DropStatus();
							mDropStatus.Load();
							sState = STATE.LOAD_DROP_STATUS;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// ドロップ素材のロード
	/// </summary>
	private void UpdateLoadDropStatus()
	{
		// Init and the sortie callback are set only on this first load; later openings reuse the
		// configured screen.
		if ( mDropStatus.IsLoadComplete )
		{
			sState = STATE.DROP_STATUS;

			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.INFO].Stop();

			mDropStatus.Init();
			mDropStatus.DispOn(DropStatus.TYPE.MATERIAL, mTapMID);
			// Requesting sortie from the drop screen switches the factory to the "Sortie" scene.
			mDropStatus.OnChangeToSortie = () =>
			{
				Factory.Instance.ChangeScene("Sortie", true);
			};
		}
	}
    /// <summary>
    /// ドロップ素材
    /// </summary>
    private void UpdateDropStatus()
    {
        // Returning goes back to READY without rebuilding the panel, so the counts shown earlier
        // stay as they were.
        mDropStatus.Main();

        if (mTapReturn)
        {
            mTapReturn = false;
            mDropStatus.DispOff();

            sState = STATE.READY;

            mAe[(int)AE.READY].Play();
            mAe[(int)AE.INFO].Play();
        }
    }
    /// <summary>
    /// サーバーへ機体開発完了を送信
    /// </summary>
    /// <param name="_cb"></param>
    private void ConnectServer( Action _cb )
	{
		// With no recipe selected nothing is sent and _cb is never called.
		if ( !string.IsNullOrEmpty( mSelectRecipeAID ) )
		{
            // Menu taps stay disabled until UpdateResultFade turns them back on.
            MainMenu.EnableTap = false;
			// The request is queued; the lambda and its response handler run later.
			BaseAPI.AddQueue( () =>
			{
				WebAPI.Arms.build( mSelectRecipeAID , () =>
				{
					// The response updates the held arms (returning the new HoldArms), clears the
					// recipe's new flag, stores the credit after CreditLimit, and applies each
					// returned material entry.
					LitJson.JsonData data = BaseAPI.getData(BaseAPI.DATA.ARMS);
					HoldArms recv = UserData.Arms.SetServerData(data);

					UserData.ArmsRecipe[ mSelectRecipeAID ].NewState = UserData.NEW_FLAG.NONE;

					int credit = BaseAPI.getInt(BaseAPI.DATA.CREDIT);
					UserData.Root.Credit = UserData.Root.CreditLimit( credit );

					var mats = BaseAPI.getData( BaseAPI.DATA.MATERIALS );
					// Casting to object makes this a plain reference null check.
					if((object)mats!=null)
					{
						for ( int i = 0; i < mats.Count; i++ )
						{
							UserData.Materials.SetServerData( mats[i] );
						}
					}
			
					// UpdateBuildFade later reads this through SetInfoToResultAe.
					mNewArms = recv;

					if (_cb != null) _cb();

				}, null);
			});

            // These run as soon as the request is queued, not after its response.
            UserData.ArmsRecipe.ServerCheckFlag(null);
            MainMenu.CheckNotice( null );

        }
	}
	/// <summary>
	/// 開発直前のフェード
	/// </summary>
	private void UpdateBuildFade()
	{
        // Waits for the fade-out to finish, then fades in with the build animation shown over the
        // result panel.
        if ( !Garrimex.Fade.Check() )
        {
            sState = STATE.BUILD;
            Garrimex.Fade.In(0.3f);

            mAe[(int)AE.READY].Stop();
            mAe[(int)AE.INFO].Stop();

            mAe[(int)AE.RESULT].Play();
            // SetInfoToResultAe reads mNewArms.AID, which the build response sets.
            SetInfoToResultAe();

            mAe[(int)AE.BUILD].Play();
            // With looping off, EndFrame becomes true once the animation reaches its end, which
            // UpdateBuild checks.
            mAe[(int)AE.BUILD].Loop = false;

			if (mRecipeList != null)
				mRecipeList.ResetList();

			// The main menu stays disabled until UpdateResultFade.
			MainMenu.Enable = false;

			SePlayer.Play("Se/sysse0020", 128, 1f, false);
        }
	}
	/// <summary>
	/// 開発
	/// </summary>
	private void UpdateBuild()
	{
		// Releasing a touch skips the rest of the animation.
		if (Garrimex.Touch.End(0) || mAe[(int)AE.BUILD].EndFrame)
		{
			sState = STATE.RESULT;
			mAe[(int)AE.BUILD].Stop();
		}
	}
	/// <summary>
	/// 開発結果
	/// </summary>
	private void UpdateResult()
	{
		//--- 分類ボタン
		if (mAe[(int)AE.RESULT_CELL]["Select1"].Tap)
		{
            // Select1 to Select3 set the new arms' Army to FIRST to THIRD (1 to 3) and redraw the
            // buttons.
            TouchEffect.Se = "Se/sysse0008";
            SetResultAeSort(RESULT_CELL_FILTER.FIRST);
		}
		else if (mAe[(int)AE.RESULT_CELL]["Select2"].Tap)
		{
            TouchEffect.Se = "Se/sysse0008";
            SetResultAeSort(RESULT_CELL_FILTER.SECOND);
		}
		else if (mAe[(int)AE.RESULT_CELL]["Select3"].Tap)
		{
            TouchEffect.Se = "Se/sysse0008";
            SetResultAeSort(RESULT_CELL_FILTER.THIRD);
		}
		else if (mAe[(int)AE.RESULT_CELL]["Lock"].Tap)
		{
            TouchEffect.Se = "Se/sysse0008";
            // The lock is toggled on mNewArms, and its key icon is swapped between StatusKey1 and
            // StatusKey2.
            mNewArms.Lock = !mNewArms.Lock;
			mAe[(int)AE.RESULT_CELL]["Lock"] = mNewArms.Lock ? mAtlasResult["StatusKey2"] : mAtlasResult["StatusKey1"];
		}
		else if (Garrimex.Touch.End(0))
		{
			// Any other touch release leaves the result through a fade-out.
			sState = STATE.RESULT_FADE;
            Garrimex.Fade.Out(0.3f);
        }
	}
    /// <summary>
    /// 開発結果の直後のフェード
    /// </summary>
    private void UpdateResultFade()
    {
        // Once the fade-out ends, the screen resets to TOP and the menu is re-enabled.
        if ( !Garrimex.Fade.Check() )
        {
            // 戻るボタンが押されたかの記録を無効化
            mTapReturn = false;

            // The selection is cleared so the next build starts from an empty ready panel.
            mSelectRecipeAID = null;

            sState = STATE.TOP;
            Garrimex.Fade.In(0.3f);

            mAe[(int)AE.RESULT].Stop();

            mAe[(int)AE.TOP].Play();
            mAe[(int)AE.TYPE].Play();

			MainMenu.EnableTap = true;
			MainMenu.Enable = true;
        }
    }
    /// <summary>
    /// 開発開始前の状態に初期化
    /// </summary>
    private void SetInfoToReadyAe()
    {
		//---機体情報の設置
		SetArmsCellAe();

		//--- 機体数制限
		bool isMaxArms = !UserData.Arms.IsMaxOver;

		// isMaxArms is true when IsMaxOver is false, and it feeds mCanStart below.
		Garrimex.AePlayer aeMat = mAe[(int)AE.READY];
		// Without a recipe, all six slots are blanked and the start button shows its off look with
		// mCanStart false.
		if (string.IsNullOrEmpty(mSelectRecipeAID))
		{
			aeMat["Credits"].String = string.Empty;
			aeMat["Credits"].Color = Color.white;
			for (int i = 0; i < MAT_MAX; i++)
			{
				aeMat["ItemIconFrame" + (i + 1)].Visible = false;
				aeMat["ItemIcon" + (i + 1)].Visible = false;
				aeMat["SlashMark" + (i + 1)].Visible = false;
				aeMat["Need_Num" + (i + 1)].String = string.Empty;
				aeMat["Possess_Num" + (i + 1)].String = string.Empty;
			}

			mCanStart = false;
			aeMat["StartBtnFont"] = mAtlas["StartOffBtnFont1"];
			aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
			aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
			aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
        }
        else
        {
            bool isEnoughCredit = true;
            bool isEnoughMat	= true;

            // The recipe is found through the arm's BuildRecipe, not by the AID itself.
            DataArmsRecipes recipe = OriginData.ArmsRecipes;
            DataArm arm = OriginData.Arms[mSelectRecipeAID];
            DataArmsRecipe recipeStatus = recipe[arm.BuildRecipe];

			//--- 必要クレジットの設置と所持数チェック
			mUseCredit = recipeStatus.Credit;
            aeMat["Credits"].String = mUseCredit.ToString();
            aeMat["Credits"].Color = Color.white;
			// Credit short of the requirement turns the figure red and blocks the start.
			if (UserData.Root.Credit < mUseCredit)
			{
				aeMat["Credits"].Color = Color.red;
				isEnoughCredit = false;
			}
			
			//--- 使用素材リストの作成
			mMIDList.Clear();
            // Slots with an empty or "NONE" material keep a null name and are hidden later.
            // mMIDList gets only the filled slots, in order. For example, materials
            // {"A","NONE","B",…} give mMIDList {"A","B"}, with names set at slots 0 and 2.
            string[] useMatNames = new string[MAT_MAX];
			for (int i = 0; i < MAT_MAX; i++)
            {
                if (!string.IsNullOrEmpty(recipeStatus.Materials[i])
					&& recipeStatus.Materials[i] != "NONE")
				{
					mMIDList.Add(recipeStatus.Materials[i]);
					useMatNames[i] = OriginData.Materials[recipeStatus.Materials[i]].Name;
					mUseMatCount[i] = recipeStatus.Quantitys[i];
				}
            }

			//--- 現持ち素材の取得と所持数チェック
			mMatDic.Clear();
			// Held materials with a count above 0 are matched to recipe slots by MID and stored
			// under the slot index. If two held entries matched the same slot, Dictionary.Add
			// would throw.
			List<HoldMaterial> holdMats = UserData.Materials.GetHoldMaterials(a => a != null && a.Count > 0);
			for (int i = 0; i < holdMats.Count; i++)
			{
                for (int j = 0; j < recipeStatus.Materials.Length; j++)
				{
                    if ( !string.IsNullOrEmpty( recipeStatus.Materials[j] ) && holdMats[i].MID == recipeStatus.Materials[j] )
                    {
                        mMatDic.Add( j, holdMats[i] );
                    }
				}
			}
			for (int i = 0; i < MAT_MAX; i++)
            {
                if (!string.IsNullOrEmpty(useMatNames[i]))
                {
					// Copied for the lambda, as in ResourceLoad.
					int index = i;
                    // The icon and frame stay hidden until the icon atlas arrives. UpdateReady
                    // checks this Visible flag before accepting a tap on the slot.
                    aeMat["ItemIcon" + (i + 1)].Visible = false;
                    aeMat["ItemIconFrame" + (i + 1)].Visible = false;
                    Loader.Atlas.CreateInsertAsync(OriginData.MaterialToIconPath(recipeStatus.Materials[index]), _icon =>
                    {
                        aeMat["ItemIcon" + (index + 1)] = _icon[0];
                        aeMat["ItemIcon" + (index + 1)].Visible = true;
                        aeMat["ItemIconFrame" + (index + 1)].Visible = true;
                    }, true, true);
                    aeMat["SlashMark" + (i + 1)].Visible = true;
                    aeMat["Need_Num" + (i + 1)].String = mUseMatCount[i].ToString();
                    // A slot not held shows "0" in red. A slot held in too small a number shows
                    // its count in red, for example need 5, hold 3 gives "3" in red. Either case
                    // makes isEnoughMat false.
                    if (!mMatDic.ContainsKey(i))
                    {
                        aeMat["Possess_Num" + (i + 1)].String = "0";
                        aeMat["Possess_Num" + (i + 1)].Color = Color.red;
						isEnoughMat = false;
                    }
                    else if (mMatDic[i].Count < mUseMatCount[i])
                    {
                        aeMat["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString();
                        aeMat["Possess_Num" + (i + 1)].Color = Color.red;
						isEnoughMat = false;
                    }
                    else
                    {
                        aeMat["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString();
                        aeMat["Possess_Num" + (i + 1)].Color = Color.white;
                    }
                }
                else
                {
                    // Unused slots are fully hidden and their numbers cleared.
                    aeMat["ItemIconFrame" + (i + 1)].Visible = false;
                    aeMat["ItemIcon" + (i + 1)].Visible = false;
                    aeMat["SlashMark" + (i + 1)].Visible = false;
                    aeMat["Need_Num" + (i + 1)].String = string.Empty;
                    aeMat["Possess_Num" + (i + 1)].String = string.Empty;
                }
            }

			///--- 活動条件を満たしているか
			mCanStart = (isEnoughCredit && isEnoughMat && isMaxArms);

			///--- 活動条件を満たしていなかった場合はボタンの見た目を変える
			if (!isEnoughCredit || !isEnoughMat)
			{
				// A shortage of credit or materials takes precedence: if it occurs together with
				// IsMaxOver, StartBtnFont3 is shown rather than StartBtnFont5.
				aeMat["StartBtnFont"] = mAtlas["StartBtnFont3"];
				aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
				aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
				aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
			}
			else if (!isMaxArms)
			{
				// Credit and materials are enough, but IsMaxOver is true.
				aeMat["StartBtnFont"] = mAtlas["StartBtnFont5"];
				aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
				aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
				aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
			}
			else
			{
				// All conditions are met, so the enabled button images are used.
				aeMat["StartBtnFont"] = mAtlas["StartBtnFont1"];
				aeMat["StartBtn1"] = mAtlas["RankUpBtn1_1"];
				aeMat["StartBtn2"] = mAtlas["RankUpBtn2_1"];
				aeMat["StartBtn3"] = mAtlas["RankUpBtn1_1"];
			}
		}
    }
    /// <summary>
    /// 機体情報の初期化
    /// </summary>
    private void SetArmsCellAe()
    {
        // Fills the arm info cell inside the ready panel, either blank or from the selected arm's
        // master data.
        Garrimex.AePlayer aeArms = mAe[(int)AE.INFO_CELL1];
		// The change button shows in both branches, letting the player reopen the recipe list.
		aeArms["ChangeBtn"].Visible = true;
		if ( string.IsNullOrEmpty( mSelectRecipeAID ) )
		{
            // Without a selection, all eight rank stars are hidden and the image layers are
            // replaced with empty AeLayers.
            for (int i = 1; i <= 8; i++)
            {
                aeArms["Rank" + i].Visible = false;
            }
            aeArms["ArmsIcon"] = new Garrimex.AeLayer();
			// All four robot-type icons use their "_1" variant when no arm is selected.
			for (int i = 0; i <= 3; i++)
			{
				aeArms["EquipType" + robotTypeName[i]] = mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_1"];
			}
			aeArms["ArmsTeam"] = new Garrimex.AeLayer();
			aeArms["MainArmsIcon"].Visible = false;
			aeArms["SubArmsIcon"].Visible = false;
			aeArms["ArmsName"].String = string.Empty;
			aeArms["CompanyLogo"] = new Garrimex.AeLayer();
			aeArms["AttributeIcon"] = new Garrimex.AeLayer();
			aeArms["RangeIcon"] = new Garrimex.AeLayer();

			aeArms["Dps"].String = string.Empty;
            
            for (int i = 0; i < 3; i++)
            {
                aeArms["Skill" + (i + 1).ToString()].String = string.Empty;
            }

            aeArms["Range1"].String = OriginData.SysTexts["ARMSBUILD_STATUS_RANGE"];
            aeArms["Range2"].String = "m";
            aeArms["Range_Num1"].String = string.Empty;
        }
        else
        {
			string id = mSelectRecipeAID;
			DataArm arm = OriginData.Arms[id];

            // Star i is hidden above RankMax, uses Star1 above Rank, Star3 above RankMin, and
            // Star2 otherwise. For example, RankMin 2, Rank 4, RankMax 6 gives Star2 for stars
            // 1–2, Star3 for 3–4, Star1 for 5–6, and hides 7–8.
            for (int i = 1; i <= 8; i++)
            {
                aeArms["Rank" + i].Visible = true;
                if (arm.RankMax < i)
                {
                    aeArms["Rank" + i].Visible = false;
                }
                else if (arm.Rank < i)
                {
                    aeArms["Rank" + i] = mAtlas["ListRarityStar1"];
                }
                else if (arm.RankMin < i)
                {
                    aeArms["Rank" + i] = mAtlas["ListRarityStar3"];
                }
                else
                {
                    aeArms["Rank" + i] = mAtlas["ListRarityStar2"];
                }
            }
            aeArms["ArmsIcon"] = mAtlasWeaponIcon[OriginData.WeaponIconPath[arm.Icon]];
			for (int i = 0; i <= 3; i++)
			{
				// Bit i of RobotType selects robotTypeName[i]. For example, RobotType 5 (bits 0
				// and 2) gives Assault and Scout their "_2" icons and the others "_1".
				if ((arm.RobotType & (1 << i)) == 0)
				{
					aeArms["EquipType" + robotTypeName[i]] = mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_1"];
				}
				else
				{
					aeArms["EquipType" + robotTypeName[i]] = mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_2"];
				}
			}
			// Cleared first so the earlier arm's team image is not shown while the new atlas
			// loads.
			aeArms["ArmsTeam"] = new Garrimex.AeLayer();
			BaseLoader.EnableGauge = false;
			Loader.Atlas.CreateInsertAsync("Atlas/ArmsTeam/" + id, atlas =>
			{
				aeArms["ArmsTeam"] = atlas[0];
			}, true, true);
				// The main icon shows for NONE or DOUBLE weapon types and the sub icon for SUB or
				// DOUBLE, so DOUBLE shows both.
				aeArms["MainArmsIcon"].Visible = 
					arm.WeaponType == WEAPON_TYPE.NONE ||
					arm.WeaponType == WEAPON_TYPE.DOUBLE
				;
				aeArms["SubArmsIcon"].Visible = 
					arm.WeaponType == WEAPON_TYPE.SUB ||
					arm.WeaponType == WEAPON_TYPE.DOUBLE
				;
				aeArms["ArmsName"].String		= arm.Name;
				// The table indexers throw KeyNotFoundException for a maker, element or range type
				// that has no entry.
				aeArms["CompanyLogo"]			= mAtlas[mCompanyNameTbl[arm.Maker]];
				aeArms["AttributeIcon"]		= mAtlas[mElementNameTbl[arm.Element]];
				aeArms["RangeIcon"]			= mAtlas[mRangeNameTbl[GameCalc.GetArmsRangeType(arm.Range_crt)]];
				aeArms["CostNum"].String		= arm.ResourceUse.ToString();
				// Only the resource-type layer matching the arm's ResourceType stays visible.
				foreach( string rt in UserData.Resource.Types ) {
					aeArms[ rt ].Visible = UserData.Resource[ rt ].TYPE == arm.ResourceType;
				}

            // Shield arms show the shield label; device and interruption arms show the electron
            // label; all others show the DPS label.
            if (arm.Icon == WEAPON_ICON.SHIELD)
            {
				aeArms["DpsFont"].Visible = false;
                aeArms["ShieldFont"].Visible = true;
                aeArms["ElectronFont"].Visible = false;
            }
            else if (arm.Icon == WEAPON_ICON.DEVICE
                || arm.Icon == WEAPON_ICON.INTERRUPTION)
            {
				aeArms["DpsFont"].Visible = false;
                aeArms["ShieldFont"].Visible = false;
                aeArms["ElectronFont"].Visible = true;
            }
            else {
				aeArms["DpsFont"].Visible = true;
                aeArms["ShieldFont"].Visible = false;
                aeArms["ElectronFont"].Visible = false;
            }
            // DPS is computed here with 1 as the second argument; the result screen passes
            // mNewArms.Version instead.
            aeArms["Dps"].String = GameCalc.GetArmsDps( arm , 1 ).ToString();

			// Skill slots beyond arm.Skill.Length are left untouched, and a "NONE" skill shows an
			// empty string.
			for (int i = 0; i < arm.Skill.Length; i++)
            {
                aeArms["Skill" + (i + 1).ToString()].String =
					arm.Skill[i] != "NONE" ? OriginData.ArmSkills[arm.Skill[i]].Name : string.Empty;
            }

            // Range is hidden for the same three icon types that do not use the DPS label.
            if (arm.Icon == WEAPON_ICON.SHIELD
                || arm.Icon == WEAPON_ICON.DEVICE
                || arm.Icon == WEAPON_ICON.INTERRUPTION)
            {
                aeArms["Range1"].Visible = false;
                aeArms["Range2"].Visible = false;
                aeArms["Range_Num1"].Visible = false;
            }
            else
            {
                aeArms["Range1"].Visible = true;
                aeArms["Range2"].Visible = true;
                aeArms["Range_Num1"].Visible = true;

                aeArms["Range1"].String = OriginData.SysTexts["ARMSBUILD_STATUS_RANGE"];
                aeArms["Range2"].String = "m";
                aeArms["Range_Num1"].String = arm.Range_max.ToString();
            }
        }
    }
    /// <summary>
    /// ステータス情報の設置
    /// </summary>	
    private void SetInfoToResultAe()
    {
        // Fills the result cell from the new arms: master data for stars, icons and skills, and
        // the held instance for name, status values, lock and army.
        if ( string.IsNullOrEmpty( mSelectRecipeAID ) )
        {
            Debug.LogWarning( "本来ここには来ないはず" );
        }
        else
        {
            Garrimex.AePlayer ae = mAe[(int)AE.RESULT_CELL];
            // The master record is looked up by the new arms' AID.
            DataArm arm = OriginData.Arms[mNewArms.AID];

            // Same star rules as SetArmsCellAe.
            for (int i = 1; i <= 8; i++)
            {
                ae["Rank" + i].Visible = true;
                if (arm.RankMax < i)
                {
                    ae["Rank" + i].Visible = false;
                }
                else if (arm.Rank < i)
                {
                    ae["Rank" + i] = mAtlas["ListRarityStar1"];
                }
                else if (arm.RankMin < i)
                {
                    ae["Rank" + i] = mAtlas["ListRarityStar3"];
                }
                else
                {
                    ae["Rank" + i] = mAtlas["ListRarityStar2"];
                }
            }

            BaseLoader.EnableGauge = false;
            ae["Arms"] = new Garrimex.AeLayer();
            // The card image is cleared, then set once the card atlas for this AID loads.
            Loader.Atlas.CreateAsync( "Atlas/ArmsCard/" + mNewArms.AID, atlas =>
            {
                ae["Arms"] = atlas[0];
            }, true, true);

				ae["MainArmsIcon"].Visible = 
					arm.WeaponType == WEAPON_TYPE.NONE ||
					arm.WeaponType == WEAPON_TYPE.DOUBLE
				;
				ae["SubArmsIcon"].Visible = 
					arm.WeaponType == WEAPON_TYPE.SUB ||
					arm.WeaponType == WEAPON_TYPE.DOUBLE
				;
				ae["Name"].String			= mNewArms.Name;
				ae["CompanyLogo"]			= mAtlas[mCompanyNameTbl[arm.Maker]];
				foreach( string rt in UserData.Resource.Types ) {
					ae[ rt ].Visible = UserData.Resource[ rt ].TYPE == arm.ResourceType;
				}
				ae["CostNum"].String		= arm.ResourceUse.ToString();

				// The element and range icons are picked by if chains using the same icon names as
				// the lookup tables.
				if (arm.Element == ELEMENT_TYPE.NONE)
				{
					ae["AttributeIcon"] = mAtlas["AttributeIcon_1"];
				}
				else if (arm.Element == ELEMENT_TYPE.ENERGY)
				{
					ae["AttributeIcon"] = mAtlas["AttributeIcon_2"];
				}
				else if (arm.Element == ELEMENT_TYPE.GRAVITON)
				{
					ae["AttributeIcon"] = mAtlas["AttributeIcon_3"];
				}
				else if (arm.Element == ELEMENT_TYPE.OTHER)
				{
					ae["AttributeIcon"] = mAtlas["AttributeIcon_4"];
				}

				if (GameCalc.GetArmsRangeType(arm.Range_crt) == MOVE_TYPE.NONE)
				{
					ae["RangeIcon"] = mAtlas["RangeIcon_1"];
				}
				else if (GameCalc.GetArmsRangeType(arm.Range_crt) == MOVE_TYPE.MIDDLE)
				{
					ae["RangeIcon"] = mAtlas["RangeIcon_2"];
				}
				else if (GameCalc.GetArmsRangeType(arm.Range_crt) == MOVE_TYPE.FAR)
				{
					ae["RangeIcon"] = mAtlas["RangeIcon_3"];
				}

            // There are three skill slots. A named skill shows its name and its SkillText
            // formatted with SkillOpt; a null or "NONE" skill hides the name, both lines and the
            // info.
            for (int i = 0; i < 3; i++)
            {
                string skill = OriginData.Arms[mNewArms.AID].Skill[i];
                if (skill != null && skill != "NONE")
                {
                    string name = OriginData.ArmSkills[skill].Name;
                    string info = string.Format( OriginData.Arms[mNewArms.AID].SkillText[i], OriginData.Arms[mNewArms.AID].SkillOpt[i] );

                    ae["Skill" + (1 + i)].Visible = true;
                    ae["Skill" + (1 + i)].String = name;

                    ae["SkillLine" + (1 + i) + "_1"].Visible = true;
                    ae["SkillLine" + (1 + i) + "_2"].Visible = true;
                    ae["SkillInfo" + (1 + i)].Visible = true;
                    ae["SkillInfo" + (1 + i)].String = info;
                }
                else
                {
                    ae["Skill" + (1 + i)].Visible = false;

                    ae["SkillLine" + (1 + i) + "_1"].Visible = false;
                    ae["SkillLine" + (1 + i) + "_2"].Visible = false;
                    ae["SkillInfo" + (1 + i)].Visible = false;
                }
            }

            // Each value from DicStatus is a function that is called. Its rank picks the image
            // "StaRank0" + rank, for example rank 3 gives "StaRank03".
            string[] statusName = new string[] { "Power", "Hit", "Bullets", "Delay", "Range" };
            for (int i = 0; i < statusName.Length; i++)
            {
                ae[statusName[i] + "_Rank"] = mAtlasResult["StaRank0" + GameCalc.ArmsParameterRank(statusName[i], mNewArms.DicStatus[statusName[i]]())];
                ae[statusName[i]].String = mNewArms.DicStatus[statusName[i]]().ToString();
            }

            // Shields show only the power-area label and value. Device and interruption arms add
            // Delay. All other arms show every status row.
            if (arm.Icon == WEAPON_ICON.SHIELD)
            {
                ae["DpsFont"].String = OriginData.SysTexts["STATUS_SHIELD"];
                ae["PowerFont"].Visible = false;
                ae["ElectronFont"].Visible = false;
                ae["ShieldFont"].Visible = true;
                ae["DelayFont"].Visible = false;
                ae["DelayLine1"].Visible = false;
                ae["DelayLine2"].Visible = false;
                ae["Delay"].Visible = false;
                ae["Delay_Rank"].Visible = false;
                ae["BulletsFont"].Visible = false;
                ae["BulletsLine1"].Visible = false;
                ae["BulletsLine2"].Visible = false;
                ae["Bullets"].Visible = false;
                ae["Bullets_Rank"].Visible = false;
                ae["HitFont"].Visible = false;
                ae["HitLine1"].Visible = false;
                ae["HitLine2"].Visible = false;
                ae["Hit"].Visible = false;
                ae["Hit_Rank"].Visible = false;
                ae["RangeFont"].Visible = false;
                ae["RangeLine1"].Visible = false;
                ae["RangeLine2"].Visible = false;
                ae["Range"].Visible = false;
                ae["Range_Rank"].Visible = false;
            }
            else if (arm.Icon == WEAPON_ICON.DEVICE
                || arm.Icon == WEAPON_ICON.INTERRUPTION)
            {
                ae["DpsFont"].String = OriginData.SysTexts["STATUS_ELECTRONIC"];
                ae["PowerFont"].Visible = false;
                ae["ElectronFont"].Visible = true;
                ae["ShieldFont"].Visible = false;
                ae["DelayFont"].Visible = true;
                ae["DelayLine1"].Visible = true;
                ae["DelayLine2"].Visible = true;
                ae["Delay"].Visible = true;
                ae["Delay_Rank"].Visible = true;
                ae["BulletsFont"].Visible = false;
                ae["BulletsLine1"].Visible = false;
                ae["BulletsLine2"].Visible = false;
                ae["Bullets"].Visible = false;
                ae["Bullets_Rank"].Visible = false;
                ae["HitFont"].Visible = false;
                ae["HitLine1"].Visible = false;
                ae["HitLine2"].Visible = false;
                ae["Hit"].Visible = false;
                ae["Hit_Rank"].Visible = false;
                ae["RangeFont"].Visible = false;
                ae["RangeLine1"].Visible = false;
                ae["RangeLine2"].Visible = false;
                ae["Range"].Visible = false;
                ae["Range_Rank"].Visible = false;
            }
            else {
                ae["DpsFont"].String = OriginData.SysTexts["STATUS_DPS"];
                ae["PowerFont"].Visible = true;
                ae["ElectronFont"].Visible = false;
                ae["ShieldFont"].Visible = false;
                ae["DelayFont"].Visible = true;
                ae["DelayLine1"].Visible = true;
                ae["DelayLine2"].Visible = true;
                ae["Delay"].Visible = true;
                ae["Delay_Rank"].Visible = true;
                ae["BulletsFont"].Visible = true;
                ae["BulletsLine1"].Visible = true;
                ae["BulletsLine2"].Visible = true;
                ae["Bullets"].Visible = true;
                ae["Bullets_Rank"].Visible = true;
                ae["HitFont"].Visible = true;
                ae["HitLine1"].Visible = true;
                ae["HitLine2"].Visible = true;
                ae["Hit"].Visible = true;
                ae["Hit_Rank"].Visible = true;
                ae["RangeFont"].Visible = true;
                ae["RangeLine1"].Visible = true;
                ae["RangeLine2"].Visible = true;
                ae["Range"].Visible = true;
                ae["Range_Rank"].Visible = true;
            }
            // DPS uses the held arms' Version, not the fixed 1 used on the ready panel.
            ae["Dps"].String = GameCalc.GetArmsDps( arm, mNewArms.Version ).ToString();

			// NONE leaves Army unchanged and only redraws the select buttons from its current
			// value.
			SetResultAeSort(RESULT_CELL_FILTER.NONE);

            // StatusKey2 is the locked look and StatusKey1 the unlocked one, matching the toggle
            // in UpdateResult.
            ae["Lock"] = mNewArms.Lock ? mAtlasResult["StatusKey2"] : mAtlasResult["StatusKey1"];
        }
    }
    /// <summary>
    /// result画面のソートボタンの見た目を変更
    /// </summary>
    /// <param name="_filter"></param>
    private void SetResultAeSort(RESULT_CELL_FILTER _filter)
    {
        // Nothing is changed when there is no built arms to show.
        Garrimex.AePlayer ae = mAe[(int)AE.RESULT_CELL];
		if (mNewArms == null)
		{
			return;
		}

        // A real filter overwrites the new arms' Army with its value from 1 to 3.
        if (_filter != RESULT_CELL_FILTER.NONE)
        {
            mNewArms.Army = (int)_filter;
        }

        // The button whose number equals Army uses "_2" and the rest "_1". For example, Army 2
        // highlights Select2 only; an Army outside 1–3 highlights none.
        for (int i = 1; i < 4; i++)
        {
            ae["Select" + i.ToString()] = (i == mNewArms.Army) ? mAtlasResult["StatSelect" + i.ToString() + "_2"] : mAtlasResult["StatSelect" + i.ToString() + "_1"];
        }
	}
    /// <summary>
    /// リザルト画面のソートボタン
    /// </summary>
    private enum RESULT_CELL_FILTER : int
    {
        /// <summary>
        /// FIRST to THIRD equal 1 to 3, matching the Select1–3 button numbers and the value stored
        /// in Army.
        /// </summary>
        NONE = 0,

        FIRST,
        SECOND,
        THIRD,

        Length,
    }

	/// <summary>
	/// One row of mAePathTbl: the AE binary path and its atlas path, both passed to
	/// Loader.AePlayer.CreateAsync.
	/// </summary>
	private struct PathTable
	{
		public string binaryPath;	// aeパス
		public string atlasPath;	// atlasパス

		// コンスタラクタ
		public PathTable(string _binary = "", string _atlas = "")
		{
			// Both paths default to an empty string when omitted.
			binaryPath = _binary;
			atlasPath = _atlas;
		}
	}
}
