/*
 * Runs a factory screen where the player picks one held weapon and either raises its version or
 * ranks it up into another weapon through a recipe. UpdateMain dispatches each frame on the static
 * sState. The flow runs from the mode choice at TOP, through a filtered weapon list and the READY
 * screen that checks credits and materials, to a server request, a fade, an animation, and a
 * result view that returns to READY or TOP. mBaseArms, mIsVersionUp and mNewArms carry the
 * selection and the server's answer between these states. ResourceLoad has to run and its async
 * loads have to finish before DispStart, because DispStart indexes mAe and mAtlas directly.
 */
using UnityEngine;
using System.Collections.Generic;
using Garrimex;
using LitJson;

public class ArmsRankUp : BaseRoom
{
	//################################################################
	//## Types.
	//################################################################

	//========================================
	//	パステーブル.
	//========================================
	private struct PathTable
	{
		/// <summary>
		/// Binary path handed to Loader.AePlayer.CreateAsync in ResourceLoad; atlasPath is the
		/// atlas passed with it in the same call.
		/// </summary>
		public string binaryPath;
		public string atlasPath;

		/// <summary>
		/// Both parameters have defaults, so a row can be built with either path omitted.
		/// </summary>
		public PathTable( string _binary = "" , string _atlas = "" )
		{
			binaryPath = _binary;
			atlasPath  = _atlas;
		}
	}

	//========================================
	//	AE.
	//========================================
	private enum AE
	{
		/// <summary>
		/// Each value indexes both mAePathTbl and mAe, so the order here must match the rows of
		/// mAePathTbl. Length sizes mAe and bounds the load, stop and delete loops.
		/// </summary>
		TOP    ,
		TYPE   ,
		READY  ,
		INFO   ,
		INFO_CELL1  ,
		INFO_CELL2  ,
		VERUP  ,
		RANKUP ,
		RESULT ,
		RESULT_CELL,
		Length ,
	}

	//========================================
	//	状態.
	//========================================
	public enum STATE
	{
		/// <summary>
		/// UpdateMain has no case for NONE. While UpdateReady parks the state here during the
		/// server check, only Disp runs each frame until the ServerCheckFlag callback moves on to
		/// RANKUP_FADE.
		/// </summary>
		NONE              = 0  ,
		TOP               ,
		START_BASE_LIST   ,
		LOAD_BASE_LIST    ,
		BASE_LIST         ,
		READY             ,
		LOAD_ARMS_STATUS  ,
		ARMS_STATUS       ,
		LOAD_DROP_STATUS  ,
		DROP_STATUS       ,
		RANKUP_FADE       ,
		RANKUP            ,
		RESULT            ,
		RESULT_FADE       ,
		Length            ,
	}

	//========================================
	//	AEパステーブル.
	//========================================
	private readonly PathTable[] mAePathTbl = new PathTable[]
	{
		new PathTable( "Ae/Factory/ArmsBuildResourceCellBefore" , "Atlas/Factory/ArmsBuild" ), //TOP.
		new PathTable( "Ae/Factory/ArmsBuildBtn"                , "Atlas/Factory/ArmsBuild" ), //TYPE.
		new PathTable( "Ae/Factory/ArmsBuildResourceCellAfter"  , "Atlas/Factory/ArmsBuild" ), //READY.
		new PathTable( "Ae/Factory/ArmsBuildResourceInfo"       , "Atlas/Factory/ArmsBuild" ), //INFO.
		new PathTable( "Ae/Factory/ArmsBuildArmsCell"           , "Atlas/Factory/ArmsBuild" ), //INFO_CELL1.
		new PathTable( "Ae/Factory/ArmsBuildArmsCell2"          , "Atlas/Factory/ArmsBuild" ), //INFO_CELL2.
		new PathTable( "Ae/Factory/ArmsBuildResultVer"      , "Atlas/Factory/ArmsBuild" ), //VERUP.
		new PathTable( "Ae/Factory/ArmsBuildResultCustom" , "Atlas/Factory/ArmsBuild" ), //RANKUP.
		new PathTable( "Ae/Factory/ArmsBuildResult" , "Atlas/Factory/ArmsBuild" ), //RESULT.
		new PathTable( "Ae/Status/ArmsStatus" , "Atlas/Status/ArmsStatus" ), //RESULT_CELL.
	};

	/// <summary>
	/// Maps a weapon maker to a sprite name in mAtlas. The Dictionary indexer throws
	/// KeyNotFoundException for a maker not listed here.
	/// </summary>
	private readonly Dictionary< GG_MAKER , string > mCompanyNameTbl = new Dictionary< GG_MAKER , string >()
	{
		{ GG_MAKER.NONE   , "CompanyLogo_1" },
		{ GG_MAKER.ZEUS   , "CompanyLogo_2" },
		{ GG_MAKER.CPI    , "CompanyLogo_1" },
		{ GG_MAKER.AMATSU , "CompanyLogo_3" },
	};
	/// <summary>
	/// Element-to-sprite lookup used by SetArmsCellAe and SetBaseCellAe; NONE and PHYSICAL share
	/// the same sprite.
	/// </summary>
	private readonly Dictionary< ELEMENT_TYPE , string > mElementNameTbl = new Dictionary< ELEMENT_TYPE , string >()
	{
		{ ELEMENT_TYPE.NONE     , "AttributeIcon_1" },
		{ ELEMENT_TYPE.PHYSICAL , "AttributeIcon_1" },
		{ ELEMENT_TYPE.ENERGY   , "AttributeIcon_2" },
		{ ELEMENT_TYPE.GRAVITON , "AttributeIcon_3" },
		{ ELEMENT_TYPE.OTHER    , "AttributeIcon_4" }
	};

	/// <summary>
	/// Keyed by the result of GameCalc.GetArmsRangeType, not by a field of the weapon directly;
	/// NONE and NEAR share a sprite.
	/// </summary>
	private readonly Dictionary< MOVE_TYPE , string > mRangeNameTbl = new Dictionary< MOVE_TYPE , string >()
	{
		{ MOVE_TYPE.NONE   , "RangeIcon_1" },
		{ MOVE_TYPE.NEAR   , "RangeIcon_1" },
		{ MOVE_TYPE.MIDDLE , "RangeIcon_2" },
		{ MOVE_TYPE.FAR    , "RangeIcon_3" },
	};

	/// <summary>
	/// Index i matches bit i of DataArm.RobotType. A set bit selects the "_2" equip sprite and a
	/// clear bit selects "_1". For example, RobotType 5 (binary 0101) gives Assault and Scout "_2",
	/// and Snipe and Tank "_1".
	/// </summary>
	private readonly string[] robotTypeName = new string[4] { "Assault" , "Snipe" , "Scout" , "Tank" };

	/// <summary>
	/// Number of material slots on the READY screen (ItemIcon1 to ItemIcon6 and the matching
	/// labels). SetInfoToReadyAe reads recipe.Materials and Quantitys at indices 0 to 5, so every
	/// recipe array needs at least this many entries.
	/// </summary>
	private const int MAT_MAX = 6;

	/// <summary>
	/// FIRST to THIRD (values 1 to 3) are written into mNewArms.Army and pick the Select1 to
	/// Select3 sprites. NONE only redraws the buttons without changing Army.
	/// </summary>
	private enum RESULT_CELL_FILTER
	{
		NONE ,
		FIRST ,
		SECOND ,
		THIRD ,
		Length ,
	}

	//################################################################
	//## Variables.
	//################################################################

	//========================================
	//	状態.
	//========================================
	public static STATE sState;
	
	//========================================
	//	アトラス.
	//========================================
	private Atlas mAtlas;
	/// <summary>
	/// Filled asynchronously from Atlas/Status/ArmsStatus; supplies the lock key, stat rank and
	/// army select sprites on the result view.
	/// </summary>
	private Atlas mAtlasResult;
	/// <summary>
	/// Weapon icon atlas, read through OriginData.WeaponIconPath when a cell is filled.
	/// </summary>
	private Atlas mAtlasWeaponIcon;
	/// <summary>
	/// Supplies the "_1"/"_2" equip type sprites chosen from the RobotType bits.
	/// </summary>
	private Atlas mAtlasEquipIcon;
	
	//========================================
	//	ベースアームズ.
	//========================================
	private HoldArms mBaseArms;

	/// <summary>
	/// Recomputed by every SetInfoToReadyAe call. UpdateReady ignores the start button while it is
	/// false.
	/// </summary>
	private bool mCanStart = false;

	//========================================
	//	使用クレジット.
	//========================================
	private int mUseCredit = 0;

	//========================================
	//	使用素材(SID).
	//========================================
	private List< string > mMIDList;

	//========================================
	//	使用素材.
	//========================================
	private int[] mUseMatCount;

	//========================================
	//	結果ID.
	//========================================
	private HoldArms mNewArms;

	//========================================
	//	リターン(Bボタン).
	//========================================
	private bool mTapReturn = false;

	//========================================
	//	バージョンアップ.
	//========================================
	private bool mIsVersionUp;
	
	//========================================
	//	リスト.
	//========================================
	private CommonListArms mArmsList;
	/// <summary>
	/// Created on the first long tap in the list and reused afterwards; only the first creation
	/// goes through LOAD_ARMS_STATUS and Init.
	/// </summary>
	private ArmsStatus mHoldArmsStatus;
	/// <summary>
	/// Cell long-tapped in the list; it supplies the Index and AID that the status screen opens on.
	/// </summary>
	private CommonListArms.ArmsCell mLongTapArms;
	private DropStatus mDropStatus;
	/// <summary>
	/// Material ID of the tapped READY slot, passed to mDropStatus.DispOn.
	/// </summary>
	private string mTapMID;
	/// <summary>
	/// Maps a recipe slot index to the held material with the same MID. It is rebuilt on every
	/// SetInfoToReadyAe call, and a missing key means the player holds none of that material.
	/// </summary>
	private Dictionary< int, HoldMaterial > mMatDic;

	//########################################
	///<summary>
	/// 初期化.
	///</summary>
	//########################################
	protected override void Init()
	{
	}

	//########################################
	///<summary>
	/// 後始末.
	///</summary>
	//########################################
	protected override void Quit()
	{
	}

	//########################################
	///<summary>
	/// リソースロード.
	///</summary>
	//########################################
	public override void ResourceLoad()
	{
		// Allocated before any load starts, because each AePlayer callback writes into its own
		// slot of this array.
		mAe = new AePlayer[ (int)AE.Length ];

		// The atlas fields stay null until each callback runs, so nothing may index them until
		// loading is done.
		Loader.Atlas.CreateAsync( "Atlas/Factory/ArmsBuild" , (_atlas) =>
		{
			mAtlas = _atlas;
		} , true , true);

		Loader.Atlas.CreateAsync( "Atlas/Status/ArmsStatus" , (_atlas) =>
		{
			mAtlasResult = _atlas;
		} , true , true);
		
		Loader.Atlas.CreateAsync( "Atlas/CommonIcon/WeaponIcon" , (_atlas) =>
		{
			mAtlasWeaponIcon = _atlas;
		} , true , true);
		
		Loader.Atlas.CreateAsync( "Atlas/CommonIcon/EquipType" , (_atlas) =>
		{
			mAtlasEquipIcon = _atlas;
		} , true , true);

		for( int i=0 ; i<(int)AE.Length ; ++i )
		{
            // The for variable is a single variable shared by all iterations. Without this copy,
            // every callback would read i after the loop ended (AE.Length) and index past the
            // array.
            var index = i;
            Loader.AePlayer.CreateAsync( mAePathTbl[index].binaryPath, mAePathTbl[index].atlasPath, ( ap ) => mAe [index] = ap );
		}

		// Holds the material IDs of the current recipe in slot order. SetInfoToReadyAe refills it,
		// and UpdateReady indexes it by the tapped slot.
		mMIDList = new List< string >();
		mMIDList.Clear();

		mMatDic = new Dictionary<int, HoldMaterial>();

        // Called again with a callback in UpdateReady, which is where the state advance to
        // RANKUP_FADE happens.
        UserData.ArmsRecipe.ServerCheckFlag(null);
	}

	//########################################
	///<summary>
	/// リソース削除.
	///</summary>
	//########################################
	public override void ResourceDelete()
	{
		// Each guard allows for objects that may never have been created; mArmsList,
		// mHoldArmsStatus and mDropStatus exist only after the player opened them.
		if( mAe != null )
		{
			for( int i=0 ; i<mAe.Length ; ++i )
			{
				if( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if( mArmsList != null )
		{
			mArmsList.Destroy();
			mArmsList = null;
		}

		if( mHoldArmsStatus != null )
		{
			mHoldArmsStatus.Delete();
			mHoldArmsStatus = null;
		}
		
		if( mDropStatus != null )
		{
			mDropStatus.Delete();
			mDropStatus = null;
		}

		if( mMIDList != null )
		{
			mMIDList.Clear();
			mMIDList = null;
		}

		if( mMatDic != null )
		{
			mMatDic.Clear();
			mMatDic = null;
		}
		
		mBaseArms = null;
		mNewArms = null;
		mUseMatCount = null;
		mLongTapArms = null;
		mTapMID = null;
		
		// The loader caches are cleared only after this room has released the players and atlases
		// it took from them.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
	}

	//########################################
	///<summary>
	/// 表示開始.
	///</summary>
	//########################################
	public override void DispStart()
	{
		SetActive( true );

		MainMenu.TEvParam( "FactoryButton" , "Factory" , 0 , true , true , true );
		MainMenu.TEvParam( "ReturnButton" , true , true , true );

		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		
		// リソース(TOP)
		mAe[(int)AE.TYPE]["BuildSelectFont"    ].Visible = false ;
		// The shared button animation also carries build-select layers, and this room hides them.
		// UpdateTop reads only CustomSelectTapArea and CustomBaseTapArea.
		mAe[(int)AE.TYPE]["BuildSelectBtnL"    ].Visible = false ;
		mAe[(int)AE.TYPE]["BuildSelectBtnC"    ].Visible = false ;
		mAe[(int)AE.TYPE]["BuildSelectBtnR"    ].Visible = false ;
		mAe[(int)AE.TYPE]["BuildSelectTapArea" ].Visible = false ;
		
		mAe[(int)AE.TOP]["StartBtnFont"] = mAtlas["StartOffBtnFont2"];	
		
		// リソース(RESULT)
		mAe[(int)AE.INFO]["ArmsInfoArea1"] = new AeLayerAe( mAe[ ( int )AE.INFO_CELL2 ] );
		mAe[(int)AE.INFO]["ArmsInfoArea2"] = new AeLayerAe( mAe[ ( int )AE.INFO_CELL1 ] );
		
		// The nested cells are started once here. After this, showing or hiding them is controlled
		// only by playing or stopping their parent INFO and RESULT players.
		mAe[ ( int )AE.INFO_CELL1 ].Play();
		mAe[ ( int )AE.INFO_CELL2 ].Play();

		mAe[(int)AE.RESULT]["Status"] = new AeLayerAe( mAe[ ( int )AE.RESULT_CELL ] );
		mAe[ ( int )AE.RESULT_CELL ].Play();

		// テキスト.
		mAe[ ( int )AE.TOP    ]["HintFont"].String  = OriginData.SysTexts["HINT_ARMSUPGRADE_TOP"];
		mAe[ ( int )AE.TOP    ]["HintFont2"].String = OriginData.SysTexts[ "HINT_ARMSUPGRADE_MATERIAL_ICON" ];
		mAe[ ( int )AE.TOP    ]["CreditsText"].String = OriginData.SysTexts[ "CREDIT" ];
		mAe[ ( int )AE.TOP    ]["ItemText"].String = OriginData.SysTexts[ "ARMSBUILD_ITEMTEXT" ];

		mAe[ ( int )AE.READY  ]["HintFont2"].String = OriginData.SysTexts[ "HINT_ARMSUPGRADE_MATERIAL_ICON" ];
		mAe[ ( int )AE.READY  ]["CreditsText"].String = OriginData.SysTexts[ "CREDIT" ];
		mAe[ ( int )AE.READY  ]["ItemText"].String = OriginData.SysTexts[ "ARMSBUILD_ITEMTEXT" ];

		//State reset.
		sState = STATE.TOP;
		mCanStart = false;

		mUseCredit = 0;
		// One required count per material slot; SetInfoToReadyAe fills only the slots its recipe
		// uses.
		mUseMatCount = new int[MAT_MAX];
		for( int i=0; i<MAT_MAX; ++i ){ mUseMatCount[i] = 0; }
		mNewArms = null;
		mBaseArms = null;
		mLongTapArms = null;

		// Only a default; UpdateTop sets the mode when the player taps one of the two areas.
		mIsVersionUp = true;
		
		// Aeスタート.
		mAe[ ( int )AE.TOP  ].Play();
		mAe[ ( int )AE.TYPE ].Play();
	}

	//########################################
	///<summary>
	/// 表示終了.
	///</summary>
	//########################################
	public override void DispEnd()
	{
		// Stops every player in mAe, so all AE.Length slots must have loaded by now.
		SetActive( false );

		if( mArmsList != null )
		{
			mArmsList.Stop();
		}

		MainMenu.TEvParam( "ReturnButton" , false , false , false );
		
		for( int i=0 ; i<(int)AE.Length ; ++i )
		{
			mAe[i].Stop();
		}
		
		if( mHoldArmsStatus != null ){mHoldArmsStatus.DispOff();}
		if( mDropStatus != null ){mDropStatus.DispOff();}
	}

	//########################################
	///<summary>
	/// 表示更新.
	///</summary>
	//########################################
	public void Disp()
	{
		// INFO_CELL1, INFO_CELL2, RESULT_CELL and the unused slots are not drawn here. The cells
		// are drawn through their parents because DispStart nested them as layers.
		if( this.gameObject.activeSelf )
		{
			mAe[ ( int )AE.TOP    ].Disp();
			mAe[ ( int )AE.TYPE   ].Disp();
			mAe[ ( int )AE.READY  ].Disp();
			mAe[(int)AE.INFO].Disp();
			mAe[(int)AE.RESULT].Disp();
			mAe[ (int)AE.VERUP ].Disp() ;
			mAe[ (int)AE.RANKUP ].Disp() ;
			if( mArmsList != null ){ mArmsList.Disp(); }
			if( mHoldArmsStatus != null ){mHoldArmsStatus.Disp(); }
			if( mDropStatus != null ){mDropStatus.Disp(); }
		}
	}

	//########################################
	///<summary>
	/// 更新.
	///</summary>
	//########################################
	protected override void UpdateMain()
	{
		// While inactive, no state logic runs and nothing is drawn.
		if( IsActive == false ) return;

		switch(sState)
		{
			case STATE.TOP              : UpdateTop();             break;
			case STATE.START_BASE_LIST  : UpdateStartBaseList();   break;
			case STATE.LOAD_BASE_LIST   : UpdateLoadBaseList();    break;
			case STATE.BASE_LIST        : UpdateBaseList();        break;
			case STATE.LOAD_ARMS_STATUS : UpdateLoadHoldStatus();  break;
			case STATE.ARMS_STATUS      : UpdateHoldStatus();      break;
			case STATE.LOAD_DROP_STATUS : UpdateLoadDropStatus();  break;
			case STATE.DROP_STATUS      : UpdateDropStatus();      break;
			case STATE.READY            : UpdateReady();           break;
			case STATE.RANKUP_FADE      : UpdateBuildFade();       break;
			case STATE.RANKUP           : UpdateBuild();           break;
			case STATE.RESULT           : UpdateResult();          break;
			case STATE.RESULT_FADE      : UpdateResultFade();      break;
		}

		// Runs after the state update, every frame, including the NONE state used while the server
		// answers.
		Disp();
	}

	//########################################
	///<summary>
	/// 解放開始.
	///</summary>
	//########################################
	public override void UpdateStart()
	{
		IsActive = true;
		// UpdateTop sets ChangeRoom to 0 when the player backs out of the room; starting or ending
		// the update resets it to -1.
		ChangeRoom = -1;
	}

	//########################################
	///<summary>
	/// 解放終了.
	///</summary>
	//########################################
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	//########################################
	//	戻るボタン押下(SystemButtons).
	//########################################
	public override void ReturnEnd()
	{
		// Only raises a flag. Whichever Update method owns the current state consumes and clears
		// it. States that never read it (RANKUP, RESULT) leave it set, and UpdateResultFade clears
		// it so an old press does not carry over.
		mTapReturn = true;
	}

	//########################################
	//	
	//  タイプ選択
	//	
	//########################################
	private void UpdateTop()
	{
		// Back from the mode choice leaves the room entirely.
		if( mTapReturn )
		{
			mTapReturn = false;
			ChangeRoom = 0;
			IsActive = false;
		}
		else if( mAe[ ( int )AE.TYPE ][ "CustomSelectTapArea" ].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";

			mIsVersionUp = false;

			if(mArmsList!=null)
			{
				mArmsList.StopMaking();
			}

			sState = STATE.START_BASE_LIST;
		}
		else if( mAe[ ( int )AE.TYPE ][ "CustomBaseTapArea" ].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";

			mIsVersionUp = true;

			if(mArmsList!=null)
			{
				mArmsList.StopMaking();
			}

			sState = STATE.START_BASE_LIST;
		}
	}

	//########################################
	//	
	//  生成準備
	//	
	//########################################
	private void UpdateReady()
	{
		// Back from READY drops the chosen base and returns to the mode choice.
		if( mTapReturn == true )
		{
			mTapReturn = false;
			mBaseArms = null;
			sState = STATE.TOP;

			mAe[(int)AE.TOP].Play();
			mAe[(int)AE.TYPE].Play();

			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.INFO].Stop();
		}
		else if( mAe[(int)AE.READY]["StartBtn"].Tap && mCanStart == true )
		{
			TouchEffect.Se = "Se/sysse0002";

			// Parks the state so no input is processed while the request is pending.
			sState = STATE.NONE;
			
			// サーバーチェック.
			ConnectServer( null );
			UserData.ArmsRecipe.ServerCheckFlag(()=>{
				sState = STATE.RANKUP_FADE;
				Fade.Out( 0.3f );
			});
		}
		else if( mAe[(int)AE.INFO_CELL2]["BaseChangeBtn"].Tap == true )
		{
			TouchEffect.Se = "Se/sysse0002";

			if(mArmsList!=null)
			{
				mArmsList.StopMaking();
			}
			
			sState = STATE.START_BASE_LIST;
		}
		else
		{
			for( int i=0 ; i<MAT_MAX ; ++i )
			{
				// A slot responds only when it is tapped and also visible. Visible is set in the
				// icon load callback, so taps on unused slots, or slots whose icon has not loaded,
				// do nothing.
				if( mAe[(int)AE.READY]["ItemIcon"+(i+1).ToString()].Tap == true )
				{
					if( mAe[(int)AE.READY]["ItemIcon"+(i+1).ToString()].Visible == true )
					{
						TouchEffect.Se = "Se/sysse0002";

						if(mArmsList!=null)
						{
							mArmsList.StopMaking();
						}
						
						mTapMID = mMIDList[i];
						
						// The first tap loads the drop screen and waits in LOAD_DROP_STATUS; later
						// taps reuse the loaded instance and show it at once.
						if( mDropStatus != null )
						{
							sState = STATE.DROP_STATUS;
							mAe[(int)AE.READY].Stop();
							mAe[(int)AE.INFO ].Stop();
							mDropStatus.DispOn( DropStatus.TYPE.MATERIAL , mTapMID );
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
	/// Waits until BaseLoader is idle before touching the list.
	/// </summary>
	private void UpdateStartBaseList()
	{
		if( BaseLoader.IsBusy == false )
		{
			// If the list already exists, it is refilled and shown in the same frame. Otherwise it
			// is created, and UpdateLoadBaseList waits for it to finish loading.
			if( mArmsList != null )
			{
				mArmsList.ClearLoadTask();
			}
			
			if( mArmsList != null )
			{
				sState = STATE.BASE_LIST;
				
				mAe[(int)AE.TOP].Stop();
				mAe[(int)AE.TYPE].Stop();
				mAe[(int)AE.READY].Stop();
				mAe[(int)AE.INFO].Stop();
				
				if( mIsVersionUp == true )
				{
					mArmsList.SetHintText( OriginData.SysTexts[ "HINT_ARMSUPGRADE_VERSION_LIST" ] );
					// Version-up candidates are any held weapon below its maximum version, other
					// than the current base. For example, a weapon at version 2 of 3 is listed,
					// and one at version 3 of 3 is not.
					mArmsList.SetBaseList( UserData.Arms.GetHoldArms( 
						( HoldArms _arms ) => 
						{ 
							return  _arms != null && 
									_arms.Version < _arms.VersionMax &&
									( mBaseArms == null || _arms.DUID != mBaseArms.DUID );
						} ) );
					// Listed weapons that fail CanVersionUp stay visible but are grayed out.
					mArmsList.GrayOut = ( HoldArms _arms ) => 
					{ 
						return  _arms != null && 
								_arms.CanVersionUp == false;
					};
				}
				else
				{
					mArmsList.SetHintText( OriginData.SysTexts[ "HINT_ARMSUPGRADE_RANK_LIST" ] );
					// Rank-up candidates must already be at maximum version, be below maximum
					// rank, have a rank-up recipe, and not be the current base.
					mArmsList.SetBaseList( UserData.Arms.GetHoldArms( 
						( HoldArms _arms ) => 
						{ 
							return  _arms != null && 
									_arms.Version == _arms.VersionMax &&
									_arms.Rank < _arms.RankMax &&
									_arms.RankUpRecipe != null && 
									( mBaseArms == null || _arms.DUID != mBaseArms.DUID );
						} ) );
					mArmsList.GrayOut = ( HoldArms _arms ) => 
					{ 
						return  _arms != null && 
								_arms.CanRankUp == false;
					};
				}
				
				// Passes the current base (null on the first pick) to the list as its comparison
				// target.
				mArmsList.Compare = mBaseArms;
				mArmsList.Play();
			}
			else
			{
				// Turns off BaseLoader's gauge before the list is created.
				BaseLoader.EnableGauge = false;
				
				mArmsList = new CommonListArms();
				
				sState = STATE.LOAD_BASE_LIST;
			}
		}
	}

	private void UpdateLoadBaseList()
	{
		// Init, the button setup and the filters run once, on the first frame that loading reports
		// complete. Later visits take the refill path in UpdateStartBaseList.
		if( mArmsList.IsLoadComplete == true )
		{
			sState = STATE.BASE_LIST;
			
			mAe[(int)AE.TOP].Stop();
			mAe[(int)AE.TYPE].Stop();
			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.INFO].Stop();
			
			mArmsList.Init( "ArmsRankUp" );
			// The list's own cancel and decide buttons are hidden; a plain tap picks the base, and
			// the return button backs out.
			mArmsList.SetVisibleBottun( CommonListArms.BUTTON.CANCEL , false );
			mArmsList.SetVisibleBottun( CommonListArms.BUTTON.DECIDE , false );
						
			if( mIsVersionUp == true )
			{
				mArmsList.SetHintText( OriginData.SysTexts[ "HINT_ARMSUPGRADE_VERSION_LIST" ] );
				mArmsList.SetBaseList( UserData.Arms.GetHoldArms( 
					( HoldArms _arms ) => 
					{ 
						return  _arms != null && 
								_arms.Version < _arms.VersionMax &&
								( mBaseArms == null || _arms.DUID != mBaseArms.DUID );
					} ) );
				mArmsList.GrayOut = ( HoldArms _arms ) => 
				{ 
					return  _arms != null && 
							_arms.CanVersionUp == false;
				};
			}
			else
			{
				mArmsList.SetHintText( OriginData.SysTexts[ "HINT_ARMSUPGRADE_RANK_LIST" ] );
				mArmsList.SetBaseList( UserData.Arms.GetHoldArms( 
					( HoldArms _arms ) => 
					{ 
						return  _arms != null && 
								_arms.Version == _arms.VersionMax &&
								_arms.Rank < _arms.RankMax &&
								_arms.RankUpRecipe != null && 
								( mBaseArms == null || _arms.DUID != mBaseArms.DUID );
					} ) );
				mArmsList.GrayOut = ( HoldArms _arms ) => 
				{ 
					return  _arms != null && 
							_arms.CanRankUp == false;
				};
			}

			mArmsList.Compare = mBaseArms;

			mArmsList.Play();
		}
	}

	/// <summary>
	/// The list's own update runs before its tap results are read in the same frame.
	/// </summary>
	private void UpdateBaseList()
	{
		mArmsList.Main();
		
		if( mTapReturn == true )
		{
			mTapReturn = false;

			mArmsList.Stop();
			
			// Back returns to READY if a base was already chosen, and to the mode choice
			// otherwise.
			if( mBaseArms == null )
			{
				sState = STATE.TOP;
				mAe[(int)AE.TOP].Play();
				mAe[(int)AE.TYPE].Play();
			}
			else
			{
				sState = STATE.READY;
				mAe[(int)AE.READY].Play();
				mAe[(int)AE.INFO].Play();
				SetInfoToReadyAe();
			}
		}
		else if( mArmsList.LongTapArms() != null )
		{
			mLongTapArms = mArmsList.LongTapArms();

			if( mHoldArmsStatus != null )
			{
				sState = STATE.ARMS_STATUS;
				mArmsList.Stop();
				// The status screen receives the list's whole arms array plus the long-tapped
				// index, and loads that weapon by AID.
				mHoldArmsStatus.Arms = mArmsList.GetArmsArray();
				mHoldArmsStatus.Index = mLongTapArms.Index;
				mHoldArmsStatus.ArmsLoadAsync( mLongTapArms.Arms.AID , null );
				mHoldArmsStatus.DispOn();
			}
			else
			{
				mHoldArmsStatus = new ArmsStatus();
				mHoldArmsStatus.Load();
				
				sState = STATE.LOAD_ARMS_STATUS;
			}
		}
		else if( mArmsList.TapArms() != null )
		{
			TouchEffect.Se = "Se/sysse0008";
			
			mArmsList.Stop();
			sState = STATE.READY;
			mAe[(int)AE.READY].Play();
			mAe[(int)AE.INFO].Play();
			
			// The base has to be stored before SetInfoToReadyAe, which reads it to pick the recipe
			// and fill both cells.
			mBaseArms = mArmsList.TapArms().Arms;
			SetInfoToReadyAe();
		}
	}
	
	private void UpdateLoadHoldStatus()
	{
		// Init runs only here, on the first load. The reuse path in UpdateBaseList skips it.
		if( mHoldArmsStatus.IsLoadComplete )
		{
			sState = STATE.ARMS_STATUS;
			mArmsList.Stop();
			mHoldArmsStatus.Init();
			mHoldArmsStatus.Arms = mArmsList.GetArmsArray();
			mHoldArmsStatus.Index = mLongTapArms.Index;
			mHoldArmsStatus.ArmsLoadAsync( mLongTapArms.Arms.AID , null );
			mHoldArmsStatus.DispOn();
		}
	}
	
	private void UpdateHoldStatus()
	{
		mHoldArmsStatus.Main();
		
		// Back is not consumed while the status screen is sliding. The flag stays set and is
		// handled on the first frame the slide has stopped.
		if( mHoldArmsStatus.IsSlide == false )
		{
			if( mTapReturn )
			{
				mTapReturn = false;
				mHoldArmsStatus.DispOff();
				mArmsList.Play();
				sState = STATE.BASE_LIST;
			}
		}
	}
	
	private void UpdateLoadDropStatus()
	{
		if( mDropStatus.IsLoadComplete )
		{
			sState = STATE.DROP_STATUS;
			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.INFO].Stop();
			mDropStatus.Init();
			mDropStatus.DispOn( DropStatus.TYPE.MATERIAL , mTapMID );
			// The callback is attached only on the first load, and the reused instance keeps it.
			// It changes the factory scene to "Sortie".
			mDropStatus.OnChangeToSortie = () => {
				Factory.Instance.ChangeScene( "Sortie" , true );
			};
		}
	}
	
	private void UpdateDropStatus()
	{
		mDropStatus.Main();
		
		// Returning restarts READY and INFO, but does not refill them; the READY data from before
		// the drop screen still applies.
		if( mTapReturn )
		{
			mTapReturn = false;
			mDropStatus.DispOff();
			
			sState = STATE.READY;
			mAe[(int)AE.READY].Play();
			mAe[(int)AE.INFO].Play();
		}
	}

	//########################################
	//	
	//  サーバー通信
	//	
	//########################################
	private void ConnectServer( System.Action _cb )
	{
		// -1 marks "not on a team". The rank-up callback reapplies the team slot only when all
		// three were set.
		int team = -1;
		int pos = -1;
		int type = -1;
        if ( mBaseArms.IsTeam )
        {
			team = mBaseArms.TeamNo;
			pos = mBaseArms.TeamPos;
			// type is 0 when the base is the unit's first weapon slot, and 1 otherwise. For
			// example, a base in Arms[0] of team 1, position 2 gives TeamSet(1, 2, 0) after the
			// rank-up.
			type = ( UserData.Teams[team].Unit[pos].Arms[0] == null || UserData.Teams[team].Unit[pos].Arms[0].DUID != mBaseArms.DUID ) ? 1 : 0;
		}

		// Menu taps stay off until UpdateResultFade turns them back on.
		MainMenu.EnableTap = false;

        if ( mIsVersionUp )
		{
			BaseAPI.AddQueue( 
				()=>{
					// On success, stores the returned arms, the credit total (passed through
					// CreditLimit), and every returned material entry, and then sets mNewArms.
					WebAPI.Arms.version_up( mBaseArms.DUID.ToString(), ()=>{
						JsonData armsData = BaseAPI.getData( BaseAPI.DATA.ARMS );
						HoldArms ha = UserData.Arms.SetServerData( armsData );
						
						int credit = BaseAPI.getInt( BaseAPI.DATA.CREDIT );
						UserData.Root.Credit = UserData.Root.CreditLimit( credit );
						
						JsonData materialsData = BaseAPI.getData( BaseAPI.DATA.MATERIALS );
						// The response may carry no materials block, in which case the held
						// materials are left as they are.
						if( materialsData != null )
						{
							for( int i=0 ; i<materialsData.Count ; ++i )
							{
								UserData.Materials.SetServerData(materialsData[i]);
							}
						}
						mNewArms = ha;
						if( _cb != null ){ _cb(); }
					} , null );
				}
			);
			MainMenu.CheckNotice(null);
		}
		else
		{
			// カスタム検索.
			string jpid = null;
			foreach( var jp in OriginData.Arms.GetKeys() )
			{
				if( UserData.ArmsRecipe[ jp ].Enable == true )
				{
					if( OriginData.Arms[ jp ].BaseWeapon == mBaseArms.AID )
					{
						jpid = jp;
						break;
					}
				}
			}
            BaseAPI.AddQueue( 
				()=>{
                    WebAPI.Arms.rankup( mBaseArms.DUID.ToString(), jpid, () => {
						JsonData armsData = BaseAPI.getData( BaseAPI.DATA.ARMS );
						HoldArms ha = UserData.Arms.SetServerData( armsData );
						
						// Clears the new flag on the recipe that was just used.
						UserData.ArmsRecipe[ jpid ].NewState = UserData.NEW_FLAG.NONE;

						int credit = BaseAPI.getInt( BaseAPI.DATA.CREDIT );
						UserData.Root.Credit = UserData.Root.CreditLimit( credit );
						
						JsonData materialsData = BaseAPI.getData( BaseAPI.DATA.MATERIALS );
						if( materialsData != null )
						{
							for( int i=0 ; i<materialsData.Count ; ++i )
							{
								UserData.Materials.SetServerData(materialsData[i]);
							}
						}
						// The team slot was read before the request, and is reapplied here to the
						// weapon returned by the server.
						if( team >= 0 && pos >= 0 && type >= 0 )
						{
							ha.TeamSet( team, pos, type );
						}
						mNewArms = ha;
						if( _cb != null ){ _cb(); }
					} , null );
				}
			);
			UserData.ArmsRecipe.ServerCheckFlag(null);
		}
	}

	//########################################
	//	
	//  実装(フェードまで)
	//	
	//########################################
	private void UpdateBuildFade()
	{
		// Waits for the fade-out started in UpdateReady to finish before swapping screens under
		// cover of the fade-in.
		if( Fade.Check() == false )
		{
			sState = STATE.RANKUP;
			
			Fade.In( 0.3f );
			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.INFO].Stop();
			mAe[(int)AE.RESULT].Play();
			// Reads mNewArms, which the server callback must already have set.
			SetInfoToResultAe();
			
			if( mIsVersionUp == true )
			{
				mAe[ ( int )AE.VERUP ].Play();
				// Played once so that UpdateBuild can detect EndFrame.
				mAe[ ( int )AE.VERUP ].Loop = false;
			}
			else
			{
				mAe[ ( int )AE.RANKUP ].Play();
				mAe[ ( int )AE.RANKUP ].Loop = false;
			}

			// Resets the list's contents after the upgrade.
			if( mArmsList != null ){ mArmsList.ResetList(); }
			
			// The menu is disabled during the animation and result, and UpdateResultFade enables
			// it again.
			MainMenu.Enable = false;

			SePlayer.Play( "Se/sysse0020" , 128 , 1 , false );
		}
	}

	private void UpdateBuild()
	{
		// && binds tighter than ||, so the bracket checks VERUP in version-up mode and RANKUP
		// otherwise. Either that animation ending or a touch end moves on to RESULT.
		if( Garrimex.Touch.End(0) || ( mIsVersionUp && mAe[ ( int )AE.VERUP ].EndFrame || mIsVersionUp == false && mAe[ ( int )AE.RANKUP ].EndFrame ) )
		{
			sState = STATE.RESULT;

			mAe[ ( int )AE.VERUP ].Stop();
			mAe[ ( int )AE.RANKUP ].Stop();
		}
	}
	
	//########################################
	//	
	//  結果
	//	
	//########################################
	private void UpdateResult()
	{
		AePlayer ae = mAe[ ( int )AE.RESULT_CELL ];

		// The buttons are checked before the bare touch end, and else-if keeps a button tap from
		// also closing the result in the same frame.
		if( ae[ "Select1" ].Tap == true )
		{
			TouchEffect.Se = "Se/sysse0008";

			SetResultAeSort( RESULT_CELL_FILTER.FIRST );
		}
		else if( ae[ "Select2" ].Tap == true )
		{
			TouchEffect.Se = "Se/sysse0008";

			SetResultAeSort( RESULT_CELL_FILTER.SECOND );
		}
		else if( ae[ "Select3" ].Tap == true )
		{
			TouchEffect.Se = "Se/sysse0008";

			SetResultAeSort( RESULT_CELL_FILTER.THIRD );
		}
		else if( ae[ "Lock" ].Tap == true )
		{
			TouchEffect.Se = "Se/sysse0008";

			// Flips the lock on the returned weapon and swaps the key sprite to match: StatusKey2
			// when locked, StatusKey1 when not.
			mNewArms.Lock = ! mNewArms.Lock;
			ae[ "Lock" ] = mNewArms.Lock ? mAtlasResult[ "StatusKey2" ] : mAtlasResult[ "StatusKey1" ];
		}
		else if( Garrimex.Touch.End(0) )
		{
			sState = STATE.RESULT_FADE;
			
			Fade.Out( 0.3f );
		}
	}

	//########################################
	//	
	//  結果(フェード)
	//	
	//########################################
	private void UpdateResultFade()
	{
		if( Fade.Check() == false )
		{
			// Discards a back press made during the animation or the result.
			mTapReturn = false;

			// A version-up that is still below maximum chains straight into another version-up
			// with the new weapon as its base. For example, version 2 to 3 of 4 returns to READY,
			// while 3 to 4 of 4, or any rank-up, returns to TOP.
			if( mIsVersionUp == true && mNewArms.Version < mNewArms.VersionMax )
			{
				mBaseArms = mNewArms;
				sState = STATE.READY;
				mAe[(int)AE.READY].Play();
				mAe[(int)AE.INFO].Play();
				SetInfoToReadyAe();
			}
			else
			{
				mBaseArms = null;
				sState = STATE.TOP;
				mAe[(int)AE.TOP].Play();
				mAe[(int)AE.TYPE].Play();
			}
			
			Fade.In( 0.3f );
			mAe[(int)AE.RESULT].Stop();
		
			// Restores the menu that ConnectServer and UpdateBuildFade disabled.
			MainMenu.EnableTap = true;
			MainMenu.Enable = true;
		}
	}

	/// <summary>
	/// Fills the READY screen. The two cell setters and the recipe lookup all dereference
	/// mBaseArms, so it must be set before this is called.
	/// </summary>
	private void SetInfoToReadyAe()
	{
		mAe[(int)AE.READY]["HintFont"].String = mIsVersionUp ? OriginData.SysTexts[ "HINT_ARMSUPGRADE_VERSION_READY" ] : OriginData.SysTexts[ "HINT_ARMSUPGRADE_RANK_READY" ];

		SetArmsCellAe();
		
		SetBaseCellAe();
		
		AePlayer aeMat = mAe[(int)AE.READY];
		bool canCre = true;
		bool canMat = true;
		bool baseON = true;
		bool baseSP = true;
		DataArmsRecipe recipe;
		if( mIsVersionUp )
		{
			// Versions count from 1, so version N uses entry N-1. A base at version 1 reads
			// VersionUpRecipe[0].
			recipe = OriginData.ArmsRecipes[ OriginData.Arms[ mBaseArms.AID ].VersionUpRecipe[ mBaseArms.Version - 1 ] ];
		}
		else
		{
			recipe = OriginData.ArmsRecipes[ OriginData.Arms[ mBaseArms.AID ].RankUpRecipe ];
		}
		
		//使用クレジット.
		mUseCredit = recipe.Credit;
		aeMat["Credits"].String = mUseCredit.ToString();
		aeMat["Credits"].Color = Color.white;
		// Not enough credits colours the cost red and blocks the start.
		if( UserData.Root.Credit < mUseCredit )
		{
			aeMat["Credits"].Color = Color.red;
			canCre = false;
		}
		
		//素材.
		mMIDList.Clear();
		string [] ms = recipe.Materials;
		int[]     ns = recipe.Quantitys;
		string [] na = new string[MAT_MAX];
		for( int i=0 ; i<MAT_MAX ; ++i )
		{
			// Slots that are null, empty or "NONE" are skipped. na keeps a name only for used
			// slots, and the display loop below uses it to decide which slots to show.
			if( string.IsNullOrEmpty(ms[i])==false && ms[i]!="NONE" )
			{
				mMIDList.Add( recipe.Materials[i] );
				na[i] = OriginData.Materials[ ms[i] ].Name;
				mUseMatCount[i] = ns[i];
			}
		}
		
		mMatDic.Clear();
		
		List< HoldMaterial > holdReso = UserData.Materials.GetHoldMaterials( ( _hm ) => _hm != null );
		// Compares every held material against every recipe slot, keyed by slot index. A MID that
		// appears in two slots gives both keys the same held material.
		for( int j=0 ; j<holdReso.Count ; ++j )
		{
			for( int i=0 ; i<ms.Length ; ++i )
			{
				if( string.IsNullOrEmpty( ms[i] ) == false )
				{
					if( holdReso[j].MID == ms[i] )
					{
						mMatDic.Add( i , holdReso[j] );
					}
				}
			}
		}
		
		for( int i=0 ; i<MAT_MAX ; i++ )
		{
			if( string.IsNullOrEmpty( na[i] ) == false )
			{
                var index = i;
				// Icon and frame stay hidden until the icon atlas loads. index is a per-iteration
				// copy so that each callback writes its own slot.
				aeMat["ItemIcon"+(i+1).ToString()].Visible = false;
				aeMat["ItemIconFrame"+(i+1).ToString()].Visible = false;
				Loader.Atlas.CreateInsertAsync( OriginData.MaterialToIconPath(ms[index])
				                               ,(_icon)=> {
					aeMat["ItemIcon"+(index+1).ToString()] = _icon[0];
					aeMat["ItemIcon"+(index+1).ToString()].Visible = true;
					aeMat["ItemIconFrame"+(index+1).ToString()].Visible = true;
					
				} , true , true );
				
				aeMat["SlashMark"+(i+1).ToString()].Visible = true;
				aeMat["Need_Num"+(i+1)].String = ns[i].ToString();
				// Shows how many the player holds next to the requirement. For example, with 5
				// needed and 3 held, it shows "3" in red and canMat becomes false; with none held,
				// it shows "0" in red.
				if( mMatDic.ContainsKey( i ) == false )
				{
					aeMat["Possess_Num"+(i+1)].String = "0";
					aeMat["Possess_Num"+(i+1)].Color = new Color( 1.0f , 0 , 0 , 1);
					canMat = false;
				}
				else if( mMatDic[ i ].Count < ns[i] )
				{
					aeMat["Possess_Num"+(i+1)].String = mMatDic[ i ].Count.ToString();
					aeMat["Possess_Num"+(i+1)].Color = new Color( 1.0f , 0 , 0 , 1);
					canMat = false;
				}
				else
				{
					aeMat["Possess_Num"+(i+1)].String = mMatDic[ i ].Count.ToString();
					aeMat["Possess_Num"+(i+1)].Color = Color.white;
				}
			}
			else
			{
				aeMat["ItemIconFrame"+(i+1).ToString()].Visible = false;
				aeMat["ItemIcon"+(i+1).ToString()].Visible = false;
				aeMat["SlashMark"+(i+1).ToString()].Visible = false;
				aeMat["Need_Num"+(i+1)].String = string.Empty;
				aeMat["Possess_Num"+(i+1)].String = string.Empty;
			}
		}
		
		baseON = ( mBaseArms != null );
		// A base on a team whose IsProbe is true cannot be used. A base not on a team, or on any
		// other team, passes.
		baseSP = mBaseArms == null || !( mBaseArms.IsTeam && UserData.Teams[mBaseArms.TeamNo].IsProbe );
		
		// Starting needs all four checks to pass. The sprite chain below reports the first failing
		// one, in the order: no base, probe team, then credits or materials.
		mCanStart = canCre && canMat && baseON && baseSP;
		
		if( baseON == false ){
			aeMat["StartBtnFont"] = mAtlas["StartBtnFont4"];
			aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
			aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
			aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
		}else if( baseSP == false ){
			aeMat["StartBtnFont"] = mAtlas["StartBtnFont6"];
			aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
			aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
			aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
		}
		else if( canCre == false || canMat == false ){
			aeMat["StartBtnFont"] = mAtlas["StartBtnFont3"];
			aeMat["StartBtn1"] = mAtlas["RankUpBtn1_2"];
			aeMat["StartBtn2"] = mAtlas["RankUpBtn2_2"];
			aeMat["StartBtn3"] = mAtlas["RankUpBtn1_2"];
		}else{
			// Only when every check passes do the font and buttons use the active sprites.
			// StartBtnFont7 is used for version-up and StartBtnFont2 for rank-up.
			if( mIsVersionUp )
			{
				aeMat["StartBtnFont"] = mAtlas["StartBtnFont7"];
			}
			else
			{
				aeMat["StartBtnFont"] = mAtlas["StartBtnFont2"];
			}
			aeMat["StartBtn1"] = mAtlas["RankUpBtn1_1"];
			aeMat["StartBtn2"] = mAtlas["RankUpBtn2_1"];
			aeMat["StartBtn3"] = mAtlas["RankUpBtn1_1"];
		}
	}
	
	/// <summary>
	/// Fills the preview cell with the weapon the upgrade will produce, and hides its ChangeBtn.
	/// </summary>
	private void SetArmsCellAe()
	{
		AePlayer aeArms = mAe[ ( int )AE.INFO_CELL1 ];
		aeArms["ChangeBtn"].Visible = false;
		
		// Version-up previews the same weapon one version higher (version 2 shows 3). Rank-up
		// previews the target weapon at version 1.
		int ver = mIsVersionUp ? mBaseArms.Version+1 : 1;
		
		string aid = mBaseArms.AID;
		if( mIsVersionUp == false )
		{
			foreach( var jp in OriginData.Arms.GetKeys() )
			{
				if( UserData.ArmsRecipe[ jp ].Enable == true )
				{
					if( OriginData.Arms[ jp ].BaseWeapon == mBaseArms.AID )
					{
						aid = jp;
						break;
					}
				}
			}
		}
		
		DataArm oa = OriginData.Arms[aid];
		// Eight star slots. For example, with RankMin 2, Rank 4 and RankMax 6, slots 1 to 2 get
		// Star2, 3 to 4 get Star3, 5 to 6 get Star1, and 7 to 8 are hidden.
		for( int i=1 ; i<=8 ; ++i )
		{
			aeArms["Rank"+i].Visible = true;
			if( oa.RankMax < i ) { aeArms["Rank"+i].Visible = false; }
			else if( oa.Rank < i ) { aeArms["Rank"+i] = mAtlas["ListRarityStar1"]; }
			else if( oa.RankMin < i ) { aeArms["Rank"+i] = mAtlas["ListRarityStar3"]; }
			else { aeArms["Rank"+i] = mAtlas["ListRarityStar2"]; }
		}
		aeArms["ArmsIcon"] = mAtlasWeaponIcon[OriginData.WeaponIconPath[oa.Icon]];
		for( int i=0 ; i<=3 ; ++i )
		{
			if( ( oa.RobotType & (1<<i) ) == 0 ) { aeArms["EquipType"+robotTypeName[i]] = mAtlasEquipIcon["EquipType"+robotTypeName[i]+"_1"]; }
			else { aeArms["EquipType"+robotTypeName[i]] = mAtlasEquipIcon["EquipType"+robotTypeName[i]+"_2"]; }
		}
		// A blank layer holds the place until the team atlas arrives.
		aeArms["ArmsTeam"] = new AeLayer();
		BaseLoader.EnableGauge = false;
		Loader.Atlas.CreateInsertAsync( "Atlas/ArmsTeam/"+aid , (atlas)=>{
            aeArms["ArmsTeam"] = atlas[ 0 ];
		} , true , true );
		
		aeArms["MainArmsIcon"].Visible = oa.WeaponType == WEAPON_TYPE.MAIN || oa.WeaponType == WEAPON_TYPE.DOUBLE;
		aeArms["SubArmsIcon"].Visible = oa.WeaponType == WEAPON_TYPE.SUB || oa.WeaponType == WEAPON_TYPE.DOUBLE;
		// The version label table is keyed by the base weapon's maker and the preview version, and
		// its entry is a delegate called to produce the text. ArmsVersionLabelColor supplies the
		// format string that wraps it.
		aeArms["ArmsName"].String = oa.Name + string.Format( OriginData.ArmsVersionLabelColor( ver , oa.VersionMax ) , OriginData.ArmsVersionLabel[ OriginData.Arms[ mBaseArms.AID ].Maker ][ ver ]() );
		aeArms["CompanyLogo"] = mAtlas[ mCompanyNameTbl[ oa.Maker ] ];
		aeArms["AttributeIcon"] = mAtlas[ mElementNameTbl[ oa.Element ] ];
		aeArms["RangeIcon"] = mAtlas[ mRangeNameTbl[ GameCalc.GetArmsRangeType( oa.Range_crt ) ] ];
		
		// Only the resource icon whose type matches the weapon's ResourceType stays visible.
		foreach( string type in UserData.Resource.Types )
		{
			aeArms[type].Visible = UserData.Resource[type].TYPE == oa.ResourceType;
		}
		aeArms["CostNum"].String = oa.ResourceUse.ToString();
		// The heading chosen depends on the icon: shield shows ShieldFont, device or interruption
		// shows ElectronFont, and everything else shows DpsFont.
		if( oa.Icon == WEAPON_ICON.SHIELD )
		{
			aeArms["DpsFont"   ].Visible = false ;
			aeArms["ShieldFont"].Visible = true ;
			aeArms["ElectronFont"].Visible = false;
		}
		else if( oa.Icon == WEAPON_ICON.DEVICE || oa.Icon == WEAPON_ICON.INTERRUPTION )
		{
			aeArms["DpsFont"   ].Visible =
			aeArms["ShieldFont"].Visible = false ;
			aeArms["ElectronFont"].Visible = true;
		}
		else
		{
			aeArms["DpsFont"   ].Visible = true ;
			aeArms["ShieldFont"].Visible = false;
			aeArms["ElectronFont"].Visible = false;
		}
		
		// The Dps value is computed at the preview version, not the base's current one.
		aeArms["Dps"].String = GameCalc.GetArmsDps( oa ,ver ).ToString();
		for( int i=0 ; i<oa.Skill.Length ; ++i )
		{
			aeArms["Skill"+(i+1).ToString()].String =
				oa.Skill[i] != "NONE" ? OriginData.ArmSkills[ oa.Skill[i]].Name : string.Empty;
		}
		
		// Shield, device and interruption weapons have no range row; the others show Range_max
		// followed by "m".
		if( oa.Icon == WEAPON_ICON.SHIELD|| oa.Icon == WEAPON_ICON.DEVICE || oa.Icon == WEAPON_ICON.INTERRUPTION ){
			aeArms["Range1"].Visible = false;
			aeArms["Range2"].Visible = false;
			aeArms["Range_Num1"].Visible = false;
		}else{
			aeArms["Range1"].Visible = true;
			aeArms["Range2"].Visible = true;
			aeArms["Range_Num1"].Visible = true;
			aeArms["Range1"].String = OriginData.SysTexts[ "ARMSBUILD_STATUS_RANGE" ];
			aeArms["Range2"].String = "m";
			aeArms["Range_Num1"].String = oa.Range_max.ToString();
		}
	}
	
	/// <summary>
	/// Fills the cell that describes the chosen base weapon as it is now held.
	/// </summary>
	private void SetBaseCellAe()
	{
		AePlayer aeBase = mAe[ ( int )AE.INFO_CELL2 ];
		
		string aid = mBaseArms.AID;
		DataArm ob = OriginData.Arms[aid];
		int possess = 0;
		// Counts every held weapon that shares the base's AID, the base included. PlusMark appears
		// once the count passes 99, and a count of 0 is shown in red.
		foreach( HoldArms ha in UserData.Arms.Values )
		{
			if( ha != null && ha.AID == aid )
			{
				possess++;
			}
		}
		
		aeBase["PossessText1"].String = OriginData.SysTexts[ "ARMSBUILD_POSSESSTEXT" ];
		aeBase["PossessText2"].String = OriginData.SysTexts[ "SHOP_NUMBER_TEXT" ];
		aeBase["PlusMark"].Visible = possess > 99;
		aeBase["Possess"].String = possess.ToString();
		aeBase["Possess"].Color = possess > 0 ? Color.white : Color.red;
		for( int i=1 ; i<=8 ; ++i )
		{
			aeBase["Rank"+i].Visible = true;
			if( ob.RankMax < i ) { aeBase["Rank"+i].Visible = false; }
			else if( ob.Rank < i ) { aeBase["Rank"+i] = mAtlas["ListRarityStar1"]; }
			else if( ob.RankMin < i ) { aeBase["Rank"+i] = mAtlas["ListRarityStar3"]; }
			else { aeBase["Rank"+i] = mAtlas["ListRarityStar2"]; }
		}
		aeBase["ArmsIcon"] = mAtlasWeaponIcon[OriginData.WeaponIconPath[ob.Icon]];
		for( int i=0 ; i<=3 ; ++i )
		{
			if( ( ob.RobotType & (1<<i) ) == 0 ) { aeBase["EquipType"+robotTypeName[i]] = mAtlasEquipIcon["EquipType"+robotTypeName[i]+"_1"]; }
			else { aeBase["EquipType"+robotTypeName[i]] = mAtlasEquipIcon["EquipType"+robotTypeName[i]+"_2"]; }
		}
		aeBase["ArmsTeam"] = new AeLayer();
		Loader.Atlas.CreateInsertAsync( "Atlas/ArmsTeam/"+mBaseArms.AID , (atlas)=>{
            aeBase["ArmsTeam"] = atlas[ 0 ];
		} , true , true );
		// The girl icon, probe sign and team label are cleared first, because the same cell is
		// refilled for each new base.
		aeBase["GirlsIcon"] = new AeLayer();
		aeBase["ProbeSign"].Visible = false;
		aeBase["GirlsTeam"].String = string.Empty;
		if( mBaseArms != null )
		{
			if( UserData.Reserve != null )
			{
				// Reserve holds two weapon slots, and a weapon in either one shows the reserve
				// label. A team assignment below overwrites that label. An empty slot is null and
				// is skipped, as in CommonCellUtils.
				for( int k=0 ; k<2 ; ++k )
				{
					HoldArms _hold = UserData.Reserve.Arms[k];

					if( _hold != null && mBaseArms.DUID == _hold.DUID )
					{
						aeBase["GirlsTeam"].String = OriginData.SysTexts[ "COMMON_LIST_RESERVE" ];

						HoldGirl hgr = UserData.Reserve.Girl;
						
						if( hgr != null )
						{
							// Shows the reserve's girl icon once that atlas loads.
							Loader.Atlas.CreateAsync( "Atlas/GirlsHex/"+hgr.GID , (atlas)=>{
								aeBase["GirlsIcon"] = atlas[0];
							} , true , true );
						}
						break;
					}
				}
			}

			// A team assignment replaces the reserve label. TeamNo counts from 0, so team 0 is
			// displayed as 1.
			if(mBaseArms.IsTeam)
			{
				aeBase["GirlsTeam"].String = string.Format( OriginData.SysTexts[ "ARMSBUILD_TEAM" ] , mBaseArms.TeamNo+1 );
				HoldGirl hg = UserData.Teams[mBaseArms.TeamNo].Unit[mBaseArms.TeamPos].Girl;
				
				if( hg != null )
				{
					Loader.Atlas.CreateAsync( "Atlas/GirlsHex/"+hg.GID , (atlas)=>{
						aeBase["GirlsIcon"] = atlas[0];
					} , true , true );
				}
				// Marks a probe team, which SetInfoToReadyAe also uses to block the start.
				if( UserData.Teams[mBaseArms.TeamNo].IsProbe ){
					aeBase["ProbeSign"].Visible = true;
				}
			}
		}
		
		aeBase["MainArmsIcon"].Visible = ob.WeaponType == WEAPON_TYPE.MAIN || ob.WeaponType ==WEAPON_TYPE.DOUBLE;
		aeBase["SubArmsIcon"].Visible = ob.WeaponType == WEAPON_TYPE.SUB || ob.WeaponType ==WEAPON_TYPE.DOUBLE;
		aeBase["ArmsName"].String = mBaseArms.Name;
		aeBase["CompanyLogo"] = mAtlas[ mCompanyNameTbl[ ob.Maker ] ];
		aeBase["AttributeIcon"] = mAtlas[ mElementNameTbl[ ob.Element ] ];
		aeBase["RangeIcon"] = mAtlas[ mRangeNameTbl[ GameCalc.GetArmsRangeType( ob.Range_crt ) ] ];
		
		foreach( string type in UserData.Resource.Types )
		{
			aeBase[type].Visible = UserData.Resource[type].TYPE == ob.ResourceType;
		}
		aeBase["CostNum"].String = ob.ResourceUse.ToString();
		if( ob.Icon == WEAPON_ICON.SHIELD )
		{
			aeBase["DpsFont"   ].Visible = false ;
			aeBase["ShieldFont"].Visible = true ;
			aeBase["ElectronFont"].Visible = false;
		}
		else if( ob.Icon == WEAPON_ICON.DEVICE || ob.Icon == WEAPON_ICON.INTERRUPTION )
		{
			aeBase["DpsFont"   ].Visible =
			aeBase["ShieldFont"].Visible = false ;
			aeBase["ElectronFont"].Visible = true;
		}
		else
		{
			aeBase["DpsFont"   ].Visible = true ;
			aeBase["ShieldFont"].Visible = false;
			aeBase["ElectronFont"].Visible = false;
		}

		// The Dps value reflects the base's current version; SetArmsCellAe uses the upgraded
		// version.
		int ver = 0;
		if(mBaseArms!=null)
		{
			ver = mBaseArms.Version;
		}

		aeBase["Dps"].String = GameCalc.GetArmsDps( ob , ver ).ToString();
		for( int i=0 ; i<ob.Skill.Length ; ++i )
		{
			aeBase["Skill"+(i+1).ToString()].String =
				ob.Skill[i] != "NONE" ? OriginData.ArmSkills[ ob.Skill[i] ].Name : string.Empty;
		}
		
		if( ob.Icon == WEAPON_ICON.SHIELD|| ob.Icon == WEAPON_ICON.DEVICE || ob.Icon == WEAPON_ICON.INTERRUPTION ){
			aeBase["Range1"].Visible = false;
			aeBase["Range2"].Visible = false;
			aeBase["Range_Num1"].Visible = false;
		}else{
			aeBase["Range1"].Visible = true;
			aeBase["Range2"].Visible = true;
			aeBase["Range_Num1"].Visible = true;
			aeBase["Range1"].String = OriginData.SysTexts[ "ARMSBUILD_STATUS_RANGE" ];
			aeBase["Range2"].String = "m";
			aeBase["Range_Num1"].String = ob.Range_max.ToString();
		}
	}
	
	/// <summary>
	/// Fills the result view from mNewArms. UpdateBuildFade calls it after the server callback has
	/// stored that weapon.
	/// </summary>
	private void SetInfoToResultAe()
	{
		AePlayer ae = mAe[ ( int )AE.RESULT_CELL ];

		DataArm od = OriginData.Arms[ mNewArms.AID ];

		// Uses the same star rule as the READY cells, read from the new weapon's data.
		for( int i=1 ; i<=8 ; ++i )
		{
			ae["Rank"+i].Visible = true;
			if( od.RankMax < i )       { ae[ "Rank"+i ].Visible = false ; }
			else if( od.Rank < i )    { ae[ "Rank"+i ] = mAtlas[ "ListRarityStar1" ]; }
			else if( od.RankMin < i ) { ae[ "Rank"+i ] = mAtlas[ "ListRarityStar3" ]; }
			else                     { ae[ "Rank"+i ] = mAtlas[ "ListRarityStar2" ]; }
		}

		BaseLoader.EnableGauge = false;
		// A blank layer stands in until the weapon card atlas loads.
		ae[ "Arms" ] = new AeLayer();
		Loader.Atlas.CreateAsync( "Atlas/ArmsCard/"+mNewArms.AID , (atlas)=>{
            ae[ "Arms" ] = atlas[ 0 ];
		} , true , true );

		ae["MainArmsIcon"].Visible = od.WeaponType == WEAPON_TYPE.MAIN || od.WeaponType ==WEAPON_TYPE.DOUBLE;
		ae["SubArmsIcon"].Visible = od.WeaponType == WEAPON_TYPE.SUB || od.WeaponType ==WEAPON_TYPE.DOUBLE;
		ae["Name"].String = mNewArms.Name;
		ae[ "CompanyLogo" ] = mAtlas[ mCompanyNameTbl[ od.Maker ] ];
		
		foreach( string type in UserData.Resource.Types )
		{
			ae[type].Visible = UserData.Resource[type].TYPE == od.ResourceType;
		}
		ae["CostNum"].String = od.ResourceUse.ToString();
		
		// The attribute and range sprites are picked by explicit comparisons, choosing the same
		// sprite names as the lookup tables.
		if( od.Element == ELEMENT_TYPE.NONE)
		{
			ae["AttributeIcon"] = mAtlas[ "AttributeIcon_1" ];
		}
		else if( od.Element == ELEMENT_TYPE.ENERGY)
		{
			ae["AttributeIcon"] = mAtlas[ "AttributeIcon_2" ];
		}
		else if( od.Element == ELEMENT_TYPE.GRAVITON)
		{
			ae["AttributeIcon"] = mAtlas[ "AttributeIcon_3" ];
		}
		else if( od.Element == ELEMENT_TYPE.OTHER)
		{
			ae["AttributeIcon"] = mAtlas[ "AttributeIcon_4" ];
		}
		
		if( GameCalc.GetArmsRangeType( od.Range_crt ) == MOVE_TYPE.NEAR)
		{
			ae["RangeIcon"] = mAtlas[ "RangeIcon_1" ];
		}
		else if( GameCalc.GetArmsRangeType( od.Range_crt ) == MOVE_TYPE.MIDDLE)
		{
			ae["RangeIcon"] = mAtlas[ "RangeIcon_2" ];
		}
		else if( GameCalc.GetArmsRangeType( od.Range_crt ) == MOVE_TYPE.FAR)
		{
			ae["RangeIcon"] = mAtlas[ "RangeIcon_3" ];
		}
		
		// There are three fixed skill rows. A null or "NONE" skill hides its name, lines and info,
		// and otherwise SkillText is formatted with SkillOpt.
		for( int i=0 ; i<3 ; ++i )
		{
			string sn = OriginData.Arms[ mNewArms.AID ].Skill[i];
			if( sn != null && sn != "NONE" )
			{
				string skn = OriginData.ArmSkills[ sn ].Name;
				string skt = string.Format( OriginData.Arms[ mNewArms.AID ].SkillText[i] , OriginData.Arms[ mNewArms.AID ].SkillOpt[i] );
				
				ae[ "Skill"+(1+i) ].Visible = true;
				ae[ "Skill"+(1+i) ].String = skn;
				ae[ "SkillLine"+(1+i)+"_1" ].Visible = true;
				ae[ "SkillLine"+(1+i)+"_2" ].Visible = true;
				ae[ "SkillInfo"+(1+i) ].Visible = true;
				ae[ "SkillInfo"+(1+i) ].String = skt;
			}
			else
			{
				ae[ "Skill"+(1+i) ].Visible = false;
				ae[ "SkillLine"+(1+i)+"_1" ].Visible = false;
				ae[ "SkillLine"+(1+i)+"_2" ].Visible = false;
				ae[ "SkillInfo"+(1+i) ].Visible = false;
			}
		}

		// Each DicStatus entry is a delegate called for its value. The value sets both the shown
		// number and the "StaRank0" sprite chosen by GameCalc.ArmsParameterRank.
		string[] tags =  new string[] { "Power" , "Hit" , "Bullets" , "Delay" , "Range" };
		for( int i=0 ; i<tags.Length ; ++i )
		{
			ae[ tags[i]+"_Rank" ] = mAtlasResult[ "StaRank0"+GameCalc.ArmsParameterRank( tags[i] , mNewArms.DicStatus[tags[i]]() ) ];
			ae[ tags[i] ].String = mNewArms.DicStatus[tags[i]]().ToString();
		}
		
		// A shield relabels the heading STATUS_SHIELD and hides the Delay, Bullets, Hit and Range
		// rows. Device and interruption keep Delay, and all other weapons show every row.
		if( od.Icon == WEAPON_ICON.SHIELD )
		{
			ae["DpsFont"].String = OriginData.SysTexts[ "STATUS_SHIELD" ];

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
		else if( od.Icon == WEAPON_ICON.DEVICE || od.Icon == WEAPON_ICON.INTERRUPTION )
		{
			ae["DpsFont"].String = OriginData.SysTexts[ "STATUS_ELECTRONIC" ];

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
		else
		{
			ae["DpsFont"].String = OriginData.SysTexts[ "STATUS_DPS" ];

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
		
		// The Dps value is computed at the new weapon's version.
		ae["Dps"].String = GameCalc.GetArmsDps( od , mNewArms.Version ).ToString();
		
		// NONE leaves Army as the server returned it and only redraws the three select buttons.
		SetResultAeSort( RESULT_CELL_FILTER.NONE );
		
		ae[ "Lock" ] = mNewArms.Lock ? mAtlasResult[ "StatusKey2" ] : mAtlasResult[ "StatusKey1" ];
	}
	
	/// <summary>
	/// Highlights the army button matching mNewArms.Army. It returns at once if no result weapon
	/// exists.
	/// </summary>
	private void SetResultAeSort( RESULT_CELL_FILTER _filter )
	{
		AePlayer ae = mAe[ ( int )AE.RESULT_CELL ];
		
		if( mNewArms == null )
		{
			return;
		}

		if( _filter != RESULT_CELL_FILTER.NONE )
		{
			mNewArms.Army = (int)_filter;
		}

		// Walks values 1 to 3, which are FIRST to THIRD. For example, Army 2 gives Select2
		// "StatSelect2_2" while Select1 and Select3 get "_1", and an Army outside 1 to 3 leaves
		// all three at "_1".
		for( int i=(int)RESULT_CELL_FILTER.FIRST ; i<(int)RESULT_CELL_FILTER.Length ; i++ )
		{
			ae[ "Select"+i.ToString() ] = i == mNewArms.Army ? mAtlasResult[ "StatSelect"+i.ToString()+"_2" ] : mAtlasResult[ "StatSelect"+i.ToString()+"_1" ];
		}
	}
}
