/*
 * Runs a scrap screen where the user checks up to SELECT_MAX owned arms, GG or materials, watches
 * a running preview of the resources they would gain, and on confirmation sends the batch through
 * a queued web API call that has an online and an offline handler. ResourceLoad requests every
 * animation asynchronously, DispStart wires the result cells into the effect animation, and
 * SetCategory resets the selection and moves to CHANGE_CATEGORY. UpdateMain is a per-frame state
 * machine: CHANGE_CATEGORY leads to LOAD_LIST and then LIST; a long press leads to LOAD_STATUS or
 * STATUS; scrapping runs through EFFECT_FADE, EFFECT, RESULT and RESULT_FADE back to the list.
 * mGetResource, the three mScrap lists and the lists' CheckList sets are shared across these
 * states and must change together.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Relies on members it does not declare here (mAe, IsActive, ChangeRoom, SetActive, gameObject),
/// so they come from BaseRoom; the overrides are called from outside in the order ResourceLoad,
/// DispStart, then UpdateStart and UpdateMain once per frame.
/// </summary>
public class FactoryScrap : BaseRoom
{
	//定数定義
	public enum CATEGORY
	{
		ARMS,		//武器カテゴリー
		GG,			//GGカテゴリー
		MAT,		//マテリアルカテゴリー
		/// <summary>
		/// Length is only a count; SetCategory's final else branch handles it, like MAT, as the
		/// materials category.
		/// </summary>
		Length
	}
	
	/// <summary>
	/// Indexes into the inherited mAe array, and Length sets its size; DispStart writes mAe[4]
	/// literally, which is EFFECT (BASE=0, TUB_ARMS=1, TUB_GG=2, TUB_ITEM=3, EFFECT=4).
	/// </summary>
	private enum AE
	{
		BASE,						//ベース
		TUB_ARMS,					//タブ切り替え(武器)
		TUB_GG,						//タブ切り替え(GG)
		TUB_ITEM,					//タブ切り替え(素材)
		EFFECT,						//エフェクト
		Length
	}
	
	/// <summary>
	/// NONE is also used as a parking state while a dialog is open, so UpdateMain does nothing
	/// until the dialog's callback picks the next state.
	/// </summary>
	private enum STATE
	{
		NONE,						//ステートなし
		LOAD_LIST,					//一覧ローディング
		LIST,						//一覧表示
		CHANGE_CATEGORY,			//カテゴリー切り替え中
		LOAD_STATUS,				//ステータスロード
		STATUS,						//ステータス表示
		EFFECT_FADE,				//エフェクト前フェード
		EFFECT,						//エフェクト中
		RESULT,						//結果表示中
		RESULT_FADE,				//結果フェード中
		Length
	}
	
	/// <summary>
	/// Caps the checked entries per category and also sets how many result cells are loaded. Each
	/// scrapped arm or GG adds at most one material kind, so 20 selections need at most 20 cells.
	/// </summary>
	const				int				SELECT_MAX				= 20;				//最大選択数
	/// <summary>
	/// Frame that a tap jumps to during RESULT when the result animation has not yet reached its
	/// end.
	/// </summary>
	const				int				EFFECT_END_FRAME		= 79;				//エフェクト終了フレーム
	/// <summary>
	/// Clamps only the displayed "+N" preview; the stored sum is not clamped, so a total of 123456
	/// is shown as "+99999".
	/// </summary>
	const				int				MAX_DISP_GET_RES		= 99999;			//獲得資源の最大表示数
	
	//===========================================================================
	//変数宣言
	//===========================================================================
	Garrimex.AePlayer[]			mGetMatAe;				//素材獲得ウィンドウ
	STATE					mState;					//ルーム状態
	CATEGORY				mCategory;				//カテゴリー
	/// <summary>
	/// Indexed by DataResource.TYPE. It holds the preview sum while selecting, the online handler
	/// overwrites it with the server-reported gains, and SetResultAe replaces it with a fresh zero
	/// array after showing it.
	/// </summary>
	int[]					mGetResource;			//資源獲得量
	/// <summary>
	/// Set by ReturnEnd and consumed only in LIST (when not sorting) or STATUS (when not sliding);
	/// in any other state it stays set until one of those states reads it.
	/// </summary>
	bool					mTapReturn;				//戻る押した
	
	//一覧表示
	CommonListArms			mArmsList;				//武器一覧表示
	CommonListGG			mGGList;				//GG一覧表示
	CommonListMaterial		mMatList;				//素材一覧表示
	
	//ステータス表示
	ArmsStatus				mArmsStatus;			//武器ステータス表示
	/// <summary>
	/// The cell last long-pressed; its Index and the id of its item feed the status view, also when
	/// that view only finishes loading in a later frame.
	/// </summary>
	CommonListArms.ArmsCell	mLongTapArms;			//長押し武器
	GearStatus				mGGStatus;				//GGステータス表示
	CommonListGG.GGCell		mLongTapGG;				//長押しGG
	
	//変数
	List<HoldArms>			mScrapArms;				//スクラップ対象の武器リスト
	/// <summary>
	/// mScrapArms and mScrapGG hold the item objects themselves and are mirrored into each list's
	/// CheckList; mScrapMat holds list cells, because a material scrap also needs the cell's Count.
	/// </summary>
	List<HoldRobot>			mScrapGG;				//スクラップ対象のGGリスト
	List<CommonListMaterial.MatCell>	mScrapMat;		//スクラップ対象の素材リスト
	
	public FactoryScrap()
	{
	}
	
/*===========================================================================*/
/*◆初期化
/*===========================================================================*/
	protected override void Init()
	{
	}
	
/*===========================================================================*/
/*◆終了
/*===========================================================================*/
	protected override void Quit()
	{
	}

/*===========================================================================*/
/*◆リソースロード
/*===========================================================================*/
	public override void ResourceLoad()
	{
		//===================================================================
		//アニメ
		//===================================================================
		
		//配列生成
		mAe = new Garrimex.AePlayer[(int)AE.Length];
		
		//AE素材獲得ウィンドウ
		mGetMatAe = new Garrimex.AePlayer[SELECT_MAX];
		
		//ベース
		Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapBase", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
			// Each slot stays null until its load callback runs; DispStart, Disp and DispEnd index
			// these slots without null checks, so they depend on loading having completed first.
			mAe[(int)AE.BASE] = ae;
		} );
		
		//切り替えタブ（武器）
		Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapTub_Arms", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
			mAe[(int)AE.TUB_ARMS] = ae;
		} );
		
		//切り替えタブ（GG）
		Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapTub_Gg", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
			mAe[(int)AE.TUB_GG] = ae;
		} );
		
		//切り替えタブ（素材）
		Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapTub_Item", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
			mAe[(int)AE.TUB_ITEM] = ae;
		} );
		
		//エフェクト
		Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapEffect", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
			mAe[(int)AE.EFFECT] = ae;
		} );
		
		//素材獲得ウィンドウ
		for ( int i = 0; i < SELECT_MAX; i++ ) {
			
			//素材獲得枠
			int index = i;		//クロージャ対策
			// Requests SELECT_MAX separate instances of the same cell animation, one per result
			// slot, each stored by the copied index.
			Loader.AePlayer.CreateAsync( "Ae/Factory/ScrapMaterialCell", "Atlas/Factory/Scrap", ( Garrimex.AePlayer ae ) => {
				mGetMatAe[index] = ae;
			} );
		}
		
		//スクラップ獲得資源
		mGetResource				= new int[(int)DataResource.TYPE.Length];
		
		//スクラップ対象リスト
		mScrapArms					= new List<HoldArms>();
		// Fresh empty selection lists; SetCategory clears all three on every category change.
		mScrapGG					= new List<HoldRobot>();
		mScrapMat					= new List<CommonListMaterial.MatCell>();
	}
	
/*===========================================================================*/
/*◆ロード済みリソースの削除
/*===========================================================================*/
	public override void ResourceDelete()
	{
		//===================================================================
		//アニメ
		//===================================================================
		
		
		if ( mAe != null ) {
			//AE解放
			for ( int i = 0; i < mAe.Length; i++ ) {
				
				if ( mAe[i] != null ) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			
			mAe = null;
		}
		
		if ( mGetMatAe != null ) {
			//AE解放
			for ( int i = 0; i < mGetMatAe.Length; i++ ) {
				if ( mGetMatAe[i] != null ) {
					mGetMatAe[i].Delete();
					mGetMatAe[i] = null;
				}
			}
			
			mGetMatAe = null;
		}
		
		// List and status views are created lazily in UpdateMain, so any of them may still be null
		// here; each is torn down through its own Destroy or Delete.
		if ( mArmsList != null ) {
			mArmsList.Destroy();
			mArmsList = null;
		}
		
		if ( mGGList != null ) {
			mGGList.Destroy();
			mGGList = null;
		}
		
		if ( mMatList != null ) {
			mMatList.Destroy();
			mMatList = null;
		}
		
		if ( mArmsStatus != null ) {
			mArmsStatus.Delete();
			mArmsStatus = null;
		}
		
		if ( mGGStatus != null ) {
			mGGStatus.Delete();
			mGGStatus = null;
		}
		
		//スクラップリスト削除
		if ( mScrapArms != null ) {
			// Only the selection lists are emptied and dropped; the held items they point to are
			// not deleted here.
			mScrapArms.Clear();
			mScrapArms = null;
		}
		if ( mScrapGG != null ) {
			mScrapGG.Clear();
			mScrapGG = null;
		}
		if ( mScrapMat != null ) {
			mScrapMat.Clear();
			mScrapMat = null;
		}
		
		mGetResource = null;
		mLongTapArms = null;
		mLongTapGG = null;
		
		// The loader caches are cleared only after the room's own players have been deleted and
		// their references dropped.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear( true );
		Loader.Atlas.Clear( true );
	}
	
/*===========================================================================*/
/*◆表示開始
/*===========================================================================*/
	public static CATEGORY sCategory			= CATEGORY.GG;		//直前のカテゴリ
	/// <summary>
	/// sCategory is static, so every instance shares it, and it starts at GG. DispStart opens on
	/// that category through SetCategory, which always leaves mState at CHANGE_CATEGORY, replacing
	/// the NONE set just before, so the list is built on the next active UpdateMain.
	/// </summary>
	public override void DispStart()
	{
		SetActive( true );
		//メインメニュー
		MainMenu.TEvParam( "FactoryButton", "Factory", 0, true, true, true );
		MainMenu.TEvParam( "ReturnButton", true, true, true );
		
		//素材獲得表示用枠
		for ( int i = 0; i < SELECT_MAX; i++ ) {
			// "00" pads the number, so i=0 gives layer "Material01" and i=19 gives "Material20".
			// Each slot layer of the effect animation is replaced by a wrapper around that slot's
			// cell player, which lets SetResultAe play or stop cells through mGetMatAe.
			mAe[4]["Material" + (i+1).ToString("00")] = new Garrimex.AeLayerAe( mGetMatAe[i] );
		}
		// Clears the loader caches once every player has been wired in; the created players remain
		// referenced by mAe and mGetMatAe.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear( true );
		
		//背景AE再生
		mAe[(int)AE.BASE].Play();
		
		//ステート
		mState						= STATE.NONE;
		
		//リストの再生・ロードを開始
		SetCategory( sCategory );
	}
	
/*===========================================================================*/
/*◆表示終了
/*===========================================================================*/
	public override void DispEnd()
	{
		SetActive( false );
		//メインメニュー
		MainMenu.TEvParam( "ReturnButton", false, false, false );
		
		//AE停止
		for ( int i = 0; i < mAe.Length; i++ ) {
			// Stops every entry, EFFECT included, and assumes none of them is null.
			mAe[i].Stop();
		}
		
		//リスト表示中止
		if ( mArmsList != null )	mArmsList.Stop();
		if ( mGGList != null )		mGGList.Stop();
		if ( mMatList != null )		mMatList.Stop();
		if ( mArmsStatus != null )	mArmsStatus.DispOff();
		if ( mGGStatus != null )	mGGStatus.DispOff();
	}
	
/*===========================================================================*/
/*◆描画
/*===========================================================================*/
	public void Disp()
	{
		// Called at the end of each active UpdateMain. The current category's list and status view
		// are drawn when they exist; the background and the three tab animations are skipped while
		// the current arms or GG list reports IsSorting; the effect animation is drawn in every
		// case.
		if ( gameObject.activeSelf == false ) return;
		
		//一覧の描画
		if ( mCategory == CATEGORY.ARMS ) {
			if ( mArmsList != null ) mArmsList.Disp();
			if ( mArmsStatus != null ) mArmsStatus.Disp();
		}
		else if ( mCategory == CATEGORY.GG ) {
			if ( mGGList != null ) mGGList.Disp();
			if ( mGGStatus != null ) mGGStatus.Disp();
		}
		else if ( mCategory == CATEGORY.MAT ) {
			if ( mMatList != null ) mMatList.Disp();
		}
		
		//リストが作成中なら描画を抑制
		if ( ( mCategory == CATEGORY.ARMS && mArmsList != null && mArmsList.IsSorting )
		|| ( mCategory == CATEGORY.GG && mGGList != null && mGGList.IsSorting ) ) {
			/* Dispを行わない事で描画処理を行わない */
		}
		else {
			//背景描画
			mAe[(int)AE.BASE].Disp();
			mAe[(int)AE.TUB_ARMS].Disp();
			mAe[(int)AE.TUB_GG].Disp();
			mAe[(int)AE.TUB_ITEM].Disp();
		}
		
		//エフェクト描画
		mAe[(int)AE.EFFECT].Disp();
	}
	
/*===========================================================================*/
/*◆入力更新
/*===========================================================================*/
	protected override void UpdateMain()
	{
		// IsActive is switched by UpdateStart and UpdateEnd; while it is false the whole frame is
		// skipped, Disp included.
		if ( IsActive == false ) return;
		
		//ステート
		switch ( mState ) {
		case STATE.NONE:			//ステートなし
			break;
			
		// Waits until the list just constructed in CHANGE_CATEGORY reports IsLoadComplete, then
		// configures it once: a key string for Init, hidden decide and cancel buttons, check mode,
		// a "0 of SELECT_MAX" counter, then its items, then Play.
		case STATE.LOAD_LIST:		//一覧ロード待ち
			
			if ( mCategory == CATEGORY.ARMS ) {
				if ( mArmsList.IsLoadComplete ) {
					
					//反対のリストを消す
					if ( mGGList != null ) mGGList.Stop();
					if ( mMatList != null ) mMatList.Stop();
					
					//リストの設定
					mArmsList.Init( "ArmsScrap" );
					mArmsList.SetVisibleBottun( CommonListArms.BUTTON.DECIDE, false );				//決定ボタン隠し
					mArmsList.SetVisibleBottun( CommonListArms.BUTTON.CANCEL, false );				//戻るボタン隠し
					mArmsList.SetCellMode( CommonListArms.CELL_MODE.CHECK );						//選択を有効にする
					mArmsList.SetSelectNumText( 0, SELECT_MAX );									//現在の選択数
					// An arm is offered only if it is not null, not in a team, not locked, and not
					// the same object as either of the two reserve arms.
					mArmsList.SetBaseList(
						UserData.Arms.GetHoldArms( ( HoldArms a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Arms[0] && a != UserData.Reserve.Arms[1] ); } )	//一覧を設定する
					);
					mArmsList.Play();
					
					//ステート変更
					mState = STATE.LIST;
				}
			}
			else if ( mCategory == CATEGORY.GG ) {
				if ( mGGList.IsLoadComplete ) {
					
					//反対のリストを消す
					if ( mArmsList != null ) mArmsList.Stop();
					if ( mMatList != null ) mMatList.Stop();
					
					//リストの設定
					mGGList.Init( "RobotsScrap" );
					mGGList.SetVisibleBottun( CommonListGG.BUTTON.DECIDE, false );					//決定ボタン隠し
					mGGList.SetVisibleBottun( CommonListGG.BUTTON.CANCEL, false );					//戻るボタン隠し
					mGGList.SetCellMode( CommonListGG.CELL_MODE.CHECK );							//選択を有効にする
					mGGList.SetSelectNumText( 0, SELECT_MAX );										//現在の選択数
					// A GG is offered only if it is not null, not in a team, not locked, and not
					// the reserve robot.
					mGGList.SetBaseList(
						UserData.Robots.GetHoldRobot( ( HoldRobot a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Robot ); } )	//一覧を設定する
					);
					mGGList.Play();
					
					//ステート変更
					mState = STATE.LIST;
				}
			}
			else if ( mCategory == CATEGORY.MAT ) {
				if ( mMatList.IsLoadComplete ) {
					
					//反対のリストを消す
					if ( mArmsList != null ) mArmsList.Stop();
					if ( mGGList != null ) mGGList.Stop();
					
					//リストの設定
					mMatList.Init();
					mMatList.SetVisibleBottun( CommonListMaterial.BUTTON.DECIDE, false );			//決定ボタン隠し
					mMatList.SetVisibleBottun( CommonListMaterial.BUTTON.CANCEL, false );			//戻るボタン隠し
					mMatList.SetSelectNumText( 0, SELECT_MAX );										//現在の選択数
					// Only materials with a positive Count are offered.
					mMatList.SetBaseList(
						UserData.Materials.GetHoldMaterials( ( HoldMaterial a ) => { return ( a != null && a.Count > 0 ); } )	//一覧を設定する
					);
					mMatList.Play();
					
					//ステート変更
					mState = STATE.LIST;
				}
			}
			break;
			
		case STATE.LIST:			//一覧入力
			
			// Only the arms and GG lists are asked about sorting; the materials list always counts
			// as not sorting.
			bool isSorting = false;
			if ( mCategory == CATEGORY.ARMS )	isSorting = mArmsList.IsSorting;
			else if ( mCategory == CATEGORY.GG ) isSorting = mGGList.IsSorting;
			
			//戻る
			if ( mTapReturn && !isSorting ) {
				//今のリスト停止
				if ( mCategory == CATEGORY.ARMS ) mArmsList.Stop();
				else if ( mCategory == CATEGORY.GG ) mGGList.Stop();
				else if ( mCategory == CATEGORY.MAT ) mMatList.Stop();
				
				// Leaving the screen sets ChangeRoom to 0 and clears IsActive; UpdateStart and
				// UpdateEnd both set ChangeRoom back to -1.
				mTapReturn = false;
				ChangeRoom = 0;
				IsActive = false;
			}
			else {
				//タブ切り替え
				if ( !isSorting && ( mAe[(int)AE.TUB_GG]["TubArms"].Tap && mAe[(int)AE.TUB_GG].Active || mAe[(int)AE.TUB_ITEM]["TubArms"].Tap && mAe[(int)AE.TUB_ITEM].Active ) ) {
					// Each tab animation holds buttons for the other two categories, and a tap
					// only counts while that tab animation is Active. While ARMS is current only
					// TUB_ARMS plays, so tapping its TubGg switches to GG. Every switch goes
					// through SetCategory and so drops all checked entries.
					SetCategory( CATEGORY.ARMS );
					TouchEffect.Se		= "Se/sysse0002";
				}
				else if ( !isSorting && ( mAe[(int)AE.TUB_ARMS]["TubGg"].Tap && mAe[(int)AE.TUB_ARMS].Active || mAe[(int)AE.TUB_ITEM]["TubGg"].Tap && mAe[(int)AE.TUB_ITEM].Active ) ) {
					SetCategory( CATEGORY.GG );
					TouchEffect.Se		= "Se/sysse0002";
				}
				else if ( !isSorting && ( mAe[(int)AE.TUB_ARMS]["TubItem"].Tap && mAe[(int)AE.TUB_ARMS].Active || mAe[(int)AE.TUB_GG]["TubItem"].Tap && mAe[(int)AE.TUB_GG].Active ) ) {
					SetCategory( CATEGORY.MAT );
					TouchEffect.Se		= "Se/sysse0002";
				}
				
				// スクラップ
				else if ( !isSorting && mAe[(int)AE.BASE]["ButtonScrap"].Tap && mAe[(int)AE.BASE]["ButtonScrap"].Visible ) {
					// The Scrap layer must be tapped and visible. Scrolling is turned off first so
					// the list stays still under the dialog; the No and nothing-selected paths
					// turn it back on, and the Yes path leaves the list to be stopped in
					// EFFECT_FADE.
					TouchEffect.Se		= "Se/sysse0002";
					
					// リストのスクロールを止める
					if ( mCategory == CATEGORY.ARMS ) {
						mArmsList.SetScrollEnable( false );
					}
					else if ( mCategory == CATEGORY.GG ) {
						mGGList.SetScrollEnable( false );
					}
					else if ( mCategory == CATEGORY.MAT ) {
						mMatList.SetScrollEnable( false );
					}
					
					// Counts the checked entries of the current category and picks the dialog
					// text; a single matching entry is enough to switch the text to the warning.
					int count		= 0;
					string sysText	= null;
					
					// 警告文チェック
					if ( mCategory == CATEGORY.ARMS ) {
						count		= mScrapArms.Count;
						for ( int i = 0; i < count; i++ ) {
							// An arm triggers the warning at rank 3 or higher, or when its origin
							// data names a BaseWeapon other than "NONE".
							if ( mScrapArms[i].Rank >= 3 || OriginData.Arms[mScrapArms[i].AID].BaseWeapon != "NONE" ) {
								// ☆3以上かベース武器を持つ場合
								sysText	= OriginData.SysTexts["SCRAP_WARNING_ARMS"];
							}
						}
					}
					else if ( mCategory == CATEGORY.GG ) {
						count		= mScrapGG.Count;
						for ( int i = 0; i < count; i++ ) {
							// A GG triggers the warning at rank 3 or higher, above its origin
							// RankMin, or with any Exp. Example: RankMin 1 and Rank 2 triggers it
							// even below rank 3.
							if ( mScrapGG[i].Rank >= 3 || mScrapGG[i].Rank > OriginData.Robots[mScrapGG[i].RID].RankMin || mScrapGG[i].Exp > 0 ) {
								// ☆3以上か最低ランクより上か経験値が積まれている場合
								sysText	= OriginData.SysTexts["SCRAP_WARNING_GG"];
							}
						}
					}
					else if ( mCategory == CATEGORY.MAT ) {
						count		= mScrapMat.Count;
						for ( int i = 0; i < count; i++ ) {
							// A material triggers the warning when its origin rank is RANK.Rank3
							// or higher.
							if ( OriginData.Materials[mScrapMat[i].Material.MID].Rank >= RANK.Rank3 ) {
								// ☆3以上の場合
								sysText	= OriginData.SysTexts["SCRAP_WARNING_MATERIAL"];
							}
						}
					}
					// With no warning found, the plain confirmation text is used.
					if ( string.IsNullOrEmpty( sysText ) ) {
						sysText	= OriginData.SysTexts["SCRAP_CONFIRM"];
					}
					
					// スクラップ選択数確認
					if ( count <= 0 ) {
						// With nothing checked, an OK dialog is shown while the state is NONE; its
						// callback restores LIST and scrolling.
						mState	= STATE.NONE;
						MessageBox.PlayDialogOK( OriginData.SysTexts["SCRAP_WARNING_CHK_NOTHING"],
							delegate() {
								mState = STATE.LIST;
								
								// リストの更新処理を許可
								if ( mCategory == CATEGORY.ARMS ) {
									mArmsList.SetScrollEnable( true );
								}
								else if ( mCategory == CATEGORY.GG ) {
									mGGList.SetScrollEnable( true );
								}
								else if ( mCategory == CATEGORY.MAT ) {
									mMatList.SetScrollEnable( true );
								}
							});
					}
					else {
						// Yes disables main menu taps and starts DoScrap, whose callback may run
						// in a later frame after the queued request; only then do the 0.3 fade-out
						// and EFFECT_FADE begin, so the state stays NONE until then. No restores
						// scrolling and LIST.
						mState	= STATE.NONE;
						MessageBox.PlayYesNo( sysText,
							delegate() {
								MainMenu.EnableTap	= false;
								// スクラップ開始
								DoScrap( delegate() {
									//エフェクト前フェード開始
									Garrimex.Fade.Out( 0.3f );
									mState				= STATE.EFFECT_FADE;
									}
								);
							},
							delegate(){
								// リストの更新処理を許可
								if ( mCategory == CATEGORY.ARMS ) {
									mArmsList.SetScrollEnable( true );
								}
								else if ( mCategory == CATEGORY.GG ) {
									mGGList.SetScrollEnable( true );
								}
								else if ( mCategory == CATEGORY.MAT ) {
									mMatList.SetScrollEnable( true );
								}
								mState = STATE.LIST;
							}
						);
					}
				}
				else if ( mCategory == CATEGORY.ARMS ) {
					//一覧入力
					mArmsList.Main();
					
					//長押し
					if ( mArmsList.LongTapArms() != null ) {
					
						//リストの記憶
						mLongTapArms = mArmsList.LongTapArms();
						
						// On the first long press the status view does not exist yet, so it is
						// created and loaded and the state waits in LOAD_STATUS with mLongTapArms
						// remembered. Later long presses reuse the loaded view and go straight to
						// STATUS. The list, BASE and TUB_ARMS are stopped while the status is
						// shown, and STATUS restarts them.
						if ( mArmsStatus != null ) {
							//情報タップ
							mState = STATE.STATUS;
							
							//反対のリストを消す
							mArmsList.Stop();
							mAe[(int)AE.BASE].Stop();
							mAe[(int)AE.TUB_ARMS].Stop();
							
							//ステータス表示
							mArmsStatus.Arms	= mArmsList.GetArmsArray();
							mArmsStatus.Index	= mLongTapArms.Index;
							mArmsStatus.ArmsLoadAsync( mLongTapArms.Arms.AID, null );
							mArmsStatus.DispOn();
						}
						else {
							//画面を読み込む
							mArmsStatus = new ArmsStatus();
							mArmsStatus.Load();

							//ステート変更
							mState = STATE.LOAD_STATUS;
						}
					}
					//短押し
					else if ( mArmsList.TapArms() != null ) {
						CommonListArms.ArmsCell cell	= mArmsList.TapArms();
						// The SelectMaterial layer's visibility is the record of whether the cell
						// is checked: hidden means unchecked, so this tap checks it. Unchecking is
						// always allowed; checking only while fewer than SELECT_MAX are selected,
						// so a tap past the limit does nothing at all, sound included.
						bool select						= !cell.Ae["SelectMaterial"].Visible;		//チェック前なら選択
						
						// チェック解除かチェック数がMAX未満
						if ( !select || mScrapArms.Count < SELECT_MAX ) {
							
							//素材にチェックを入れる
							TouchEffect.Se			= "Se/sysse0008";
							// The check mark and all five frame layers flip together; they must
							// stay in step because the next tap reads SelectMaterial alone.
							cell.Ae["SelectMaterial"].Visible = !cell.Ae["SelectMaterial"].Visible;
							cell.Ae["SelectFrame1"].Visible = !cell.Ae["SelectFrame1"].Visible;
							cell.Ae["SelectFrame2"].Visible = !cell.Ae["SelectFrame2"].Visible;
							cell.Ae["SelectFrame3"].Visible = !cell.Ae["SelectFrame3"].Visible;
							cell.Ae["SelectFrame4"].Visible = !cell.Ae["SelectFrame4"].Visible;
							cell.Ae["SelectFrame5"].Visible = !cell.Ae["SelectFrame5"].Visible;
							
							//資源獲得量変化
							int[] add		= GameCalc.GetScrapResourceArms( cell.Arms );
							// Unchecking negates the gain array so the same additions below
							// subtract it. Example: checking an arm worth 30 GRAVITY raises the
							// sum from 0 to 30; unchecking it turns add into -30 and brings the
							// sum back to 0.
							if ( !select ) {
								for ( int i = 0; i < add.Length; i++ ) {
									add[i]	*= -1;						//チェックを外したら逆転させる
								}
							}
							// Only these four resource types are summed into the preview.
							mGetResource[(int)DataResource.TYPE.GRAVITY]		+= add[(int)DataResource.TYPE.GRAVITY];
							mGetResource[(int)DataResource.TYPE.PHOTON]			+= add[(int)DataResource.TYPE.PHOTON];
							mGetResource[(int)DataResource.TYPE.RAREMETAL]		+= add[(int)DataResource.TYPE.RAREMETAL];
							mGetResource[(int)DataResource.TYPE.NANOMACHINE]	+= add[(int)DataResource.TYPE.NANOMACHINE];
							
							// Each resource label shows the amount held now and the clamped
							// preview, for example a sum of 150000 shown as "+99999".
							foreach ( string resource in UserData.Resource.Types ) {
								//獲得資源を描画
								int add2		= mGetResource[(int)UserData.Resource[resource].TYPE] > MAX_DISP_GET_RES ? MAX_DISP_GET_RES : mGetResource[(int)UserData.Resource[resource].TYPE];
								mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
								mAe[(int)AE.BASE][resource+"_Plus"].String	= "+" + add2.ToString();
							}
							
							//スクラップリストを操作
							if ( select ) {
								// mScrapArms and the list's CheckList get the same change; after a
								// status view closes, CheckList is cleared and refilled from
								// mScrapArms, so the two must hold the same items.
								mScrapArms.Add( cell.Arms );
								mArmsList.CheckList.Add( cell.Arms );
							}
							else {
								mScrapArms.Remove( cell.Arms );
								mArmsList.CheckList.Remove( cell.Arms );
							}
							
							// Updates the "selected / SELECT_MAX" counter from the selection
							// list's size.
							mArmsList.SetSelectNumText( mScrapArms.Count, SELECT_MAX );
						}
					}
				}
				else if ( mCategory == CATEGORY.GG ) {
					//一覧入力
					mGGList.Main();
					
					//長押し
					if ( mGGList.LongTapGG() != null ) {
					
						//リストの記憶
						mLongTapGG = mGGList.LongTapGG();
						
						// Same long-press flow as arms, with the GearStatus view and the TUB_GG
						// animation.
						if ( mGGStatus != null ) {
							//情報タップ
							mState = STATE.STATUS;
							
							//反対のリストを消す
							mGGList.Stop();
							mAe[(int)AE.BASE].Stop();
							mAe[(int)AE.TUB_GG].Stop();
							
							//ステータス表示
							mGGStatus.Robot		= mGGList.GetGGArray();
							mGGStatus.Index		= mLongTapGG.Index;
							mGGStatus.RobotLoadAsync( mLongTapGG.Robot.RID, null );
							mGGStatus.DispOn();
						}
						else {
							//画面を読み込む
							mGGStatus = new GearStatus();
							mGGStatus.Load();

							//ステート変更
							mState = STATE.LOAD_STATUS;
						}
					}
					//短押し
					else if ( mGGList.TapGG() != null ) {
						// Same check flow as arms, using GetScrapResourceGG and mScrapGG; the
						// SELECT_MAX cap applies per category, since SetCategory clears all three
						// lists.
						CommonListGG.GGCell cell	= mGGList.TapGG();
						bool select					= !cell.Ae["SelectMaterial"].Visible;		//チェック前なら選択
						
						// チェック解除かチェック数がMAX未満
						if ( !select || mScrapGG.Count < SELECT_MAX ) {
							
							//素材にチェックを入れる
							TouchEffect.Se			= "Se/sysse0008";
							cell.Ae["SelectMaterial"].Visible = !cell.Ae["SelectMaterial"].Visible;
							cell.Ae["SelectFrame1"].Visible = !cell.Ae["SelectFrame1"].Visible;
							cell.Ae["SelectFrame2"].Visible = !cell.Ae["SelectFrame2"].Visible;
							cell.Ae["SelectFrame3"].Visible = !cell.Ae["SelectFrame3"].Visible;
							cell.Ae["SelectFrame4"].Visible = !cell.Ae["SelectFrame4"].Visible;
							cell.Ae["SelectFrame5"].Visible = !cell.Ae["SelectFrame5"].Visible;
							
							//資源獲得量変化
							int[] add		= GameCalc.GetScrapResourceGG( cell.Robot );
							if ( !select ) {
								for ( int i = 0; i < add.Length; i++ ) {
									add[i]	*= -1;						//チェックを外したら逆転させる
								}
							}
							mGetResource[(int)DataResource.TYPE.GRAVITY]		+= add[(int)DataResource.TYPE.GRAVITY];
							mGetResource[(int)DataResource.TYPE.PHOTON]			+= add[(int)DataResource.TYPE.PHOTON];
							mGetResource[(int)DataResource.TYPE.RAREMETAL]		+= add[(int)DataResource.TYPE.RAREMETAL];
							mGetResource[(int)DataResource.TYPE.NANOMACHINE]	+= add[(int)DataResource.TYPE.NANOMACHINE];
							
							foreach ( string resource in UserData.Resource.Types ) {
								//獲得資源を描画
								int add2		= mGetResource[(int)UserData.Resource[resource].TYPE] > MAX_DISP_GET_RES ? MAX_DISP_GET_RES : mGetResource[(int)UserData.Resource[resource].TYPE];
								mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
								mAe[(int)AE.BASE][resource+"_Plus"].String	= "+" + add2.ToString();
							}
							
							//スクラップリストを操作
							if ( select ) {
								mScrapGG.Add( cell.Robot );
								mGGList.CheckList.Add( cell.Robot );
							}
							else {
								mScrapGG.Remove( cell.Robot );
								mGGList.CheckList.Remove( cell.Robot );
							}
							
							mGGList.SetSelectNumText( mScrapGG.Count, SELECT_MAX );
						}
					}
				}
				else if ( mCategory == CATEGORY.MAT ) {
					//一覧入力
					mMatList.Main();
					
					// Materials have no long-press branch, so no status view is opened for them.
					if ( mMatList.TapMat() != null ) {
						CommonListMaterial.MatCell cell = mMatList.TapMat();
						bool select						= !cell.Ae["SelectMaterial"].Visible;		//チェック前なら選択
						
						// チェック解除かチェック数がMAX未満
						if ( !select || mScrapMat.Count < SELECT_MAX ) {
							
							//素材にチェックを入れる
							TouchEffect.Se			= "Se/sysse0008";
							// Material cells flip only the check mark and three frame layers.
							cell.Ae["SelectMaterial"].Visible = !cell.Ae["SelectMaterial"].Visible;
							cell.Ae["SelectFrame1"].Visible = !cell.Ae["SelectFrame1"].Visible;
							cell.Ae["SelectFrame2"].Visible = !cell.Ae["SelectFrame2"].Visible;
							cell.Ae["SelectFrame3"].Visible = !cell.Ae["SelectFrame3"].Visible;
							
							//資源獲得量変化
							int[] add		= GameCalc.GetScrapResourceMaterial( cell.Material, cell.Count );
							// The gain is computed from the cell's Material together with
							// cell.Count, the same quantity DoScrap later sends and consumes.
							if ( !select ) {
								for ( int i = 0; i < add.Length; i++ ) {
									add[i]	*= -1;						//チェックを外したら逆転させる
								}
							}
							mGetResource[(int)DataResource.TYPE.GRAVITY]		+= add[(int)DataResource.TYPE.GRAVITY];
							mGetResource[(int)DataResource.TYPE.PHOTON]			+= add[(int)DataResource.TYPE.PHOTON];
							mGetResource[(int)DataResource.TYPE.RAREMETAL]		+= add[(int)DataResource.TYPE.RAREMETAL];
							mGetResource[(int)DataResource.TYPE.NANOMACHINE]	+= add[(int)DataResource.TYPE.NANOMACHINE];
							
							foreach ( string resource in UserData.Resource.Types ) {
								//獲得資源を描画
								int add2		= mGetResource[(int)UserData.Resource[resource].TYPE] > MAX_DISP_GET_RES ? MAX_DISP_GET_RES : mGetResource[(int)UserData.Resource[resource].TYPE];
								mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
								mAe[(int)AE.BASE][resource+"_Plus"].String	= "+" + add2.ToString();
							}
							
							//スクラップリストを操作
							if ( select ) {
								// The cell itself is stored; no CheckList is kept for materials.
								mScrapMat.Add( cell );
							}
							else {
								mScrapMat.Remove( cell );
							}
							
							mMatList.SetSelectNumText( mScrapMat.Count, SELECT_MAX );
						}
					}
				}
			}
			break;
			
		case STATE.CHANGE_CATEGORY:	//カテゴリー切り替え中
			
			// Waits until BaseLoader is no longer busy, then cancels pending loads of the other
			// two lists. A target list that does not exist yet is created with the loading gauge
			// off and finished in LOAD_LIST; an existing one is only refilled and replayed,
			// without Init again.
			if ( !BaseLoader.IsBusy ) {
				if ( mCategory == CATEGORY.ARMS ) {
					//反対のリストの読み込み中止
					if ( mGGList != null ) mGGList.ClearLoadTask();
					if ( mMatList != null ) mMatList.ClearLoadTask();
					
					//新ロード
					if ( mArmsList == null ) {
						//ローディング画面を出さない
						BaseLoader.EnableGauge	= false;
						
						//リスト新規作成
						mArmsList = new CommonListArms();
						
						//ステート変更
						mState					= STATE.LOAD_LIST;
					}
					else {
						//反対のリストを消す
						if ( mGGList != null ) mGGList.Stop();
						if ( mMatList != null ) mMatList.Stop();
						
						//リストの設定
						mArmsList.SetBaseList(
							UserData.Arms.GetHoldArms( ( HoldArms a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Arms[0] && a != UserData.Reserve.Arms[1] ); } )	//一覧を設定する
						);
						// An already configured list goes straight back to LIST once its items are
						// refilled.
						mArmsList.Play();
						
						//ステート変更
						mState = STATE.LIST;
					}
				}
				else if ( mCategory == CATEGORY.GG ) {
					//反対のリストの読み込み中止
					if ( mArmsList != null ) mArmsList.ClearLoadTask();
					if ( mMatList != null ) mMatList.ClearLoadTask();
					
					//新ロード
					if ( mGGList == null ) {
						//ローディング画面を出さない
						BaseLoader.EnableGauge	= false;
						
						//リスト新規作成
						mGGList					= new CommonListGG();
						
						//ステート変更
						mState					= STATE.LOAD_LIST;
					}
					else {
						//反対のリストを消す
						if ( mArmsList != null ) mArmsList.Stop();
						if ( mMatList != null ) mMatList.Stop();
						
						//リストの設定
						mGGList.SetBaseList(
							UserData.Robots.GetHoldRobot( ( HoldRobot a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Robot ); } )	//一覧を設定する
						);
						mGGList.Play();
						
						//ステート変更
						mState = STATE.LIST;
					}
				}
				else {
					//反対のリストの読み込み中止
					if ( mArmsList != null ) mArmsList.ClearLoadTask();
					// This branch covers MAT and any other category value.
					if ( mGGList != null ) mGGList.ClearLoadTask();
					
					//新ロード
					if ( mMatList == null ) {
						//ローディング画面を出さない
						BaseLoader.EnableGauge	= false;
						
						//リスト新規作成
						mMatList				= new CommonListMaterial();
						
						//ステート変更
						mState					= STATE.LOAD_LIST;
					}
					else {
						//反対のリストを消す
						if ( mArmsList != null ) mArmsList.Stop();
						if ( mGGList != null ) mGGList.Stop();
						
						//リストの設定
						mMatList.SetBaseList(
							UserData.Materials.GetHoldMaterials( ( HoldMaterial a ) => { return ( a != null && a.Count > 0 ); } )	//一覧を設定する
						);
						mMatList.Play();
						
						//ステート変更
						mState = STATE.LIST;
					}
				}
			}
			break;
		
		case STATE.LOAD_STATUS:		//ステータスロード待ち
		
			if ( mCategory == CATEGORY.ARMS ) {
				// Waits for the newly created status view; Init runs only on this first load, and
				// the rest matches the reuse path in LIST.
				if ( mArmsStatus.IsLoadComplete ) {
					//ステート変更
					mState = STATE.STATUS;
					
					//反対のリストを消す
					mArmsList.Stop();
					mAe[(int)AE.BASE].Stop();
					mAe[(int)AE.TUB_ARMS].Stop();
					
					//ステータス表示
					mArmsStatus.Init();
					mArmsStatus.Arms	= mArmsList.GetArmsArray();
					mArmsStatus.Index	= mLongTapArms.Index;
					mArmsStatus.ArmsLoadAsync( mLongTapArms.Arms.AID, null );
					mArmsStatus.DispOn();
				}
			}
			else if ( mCategory == CATEGORY.GG ) {
				if ( mGGStatus.IsLoadComplete ) {
					//ステート変更
					mState = STATE.STATUS;
					
					//反対のリストを消す
					mGGList.Stop();
					mAe[(int)AE.BASE].Stop();
					mAe[(int)AE.TUB_GG].Stop();
					
					//ステータス表示
					mGGStatus.Init();
					// Adds the RID of the first robot of the first team, when there is one, to
					// DontClearRID before the first RobotLoadAsync.
					if ( UserData.Teams[0].Unit[0].Robot != null ) {
						mGGStatus.DontClearRID.Add( UserData.Teams[0].Unit[0].Robot.RID );
					}
					mGGStatus.Robot		= mGGList.GetGGArray();
					mGGStatus.Index		= mLongTapGG.Index;
					mGGStatus.RobotLoadAsync( mLongTapGG.Robot.RID, null );
					mGGStatus.DispOn();
				}
			}
			break;
			
		case STATE.STATUS:			//ステータス確認中
		
			if ( mCategory == CATEGORY.ARMS ) {
				mArmsStatus.Main();
				
				// A return is honoured only when the status view is not sliding; mTapReturn stays
				// set until then.
				if ( !mArmsStatus.IsSlide && mTapReturn ) {
					mTapReturn = false;
					
					//ステータス画面オフ
					mArmsStatus.DispOff();
					
					// リストの選択解除
					if ( mArmsStatus.LockArms.Count > 0 ) {
						// Each entry in LockArms that is still checked is removed from the
						// selection and its gain is subtracted. The list is then rebuilt with the
						// same filter, which leaves out locked items, and CheckList is refilled
						// from what remains checked. With LockArms empty the list is only
						// replayed.
						foreach ( HoldArms arms in mArmsStatus.LockArms ) {
							// 選択済みならリストを更新
							if ( mScrapArms.Contains( arms ) ) {
								// Subtracts exactly what checking the arm added. Example: an arm
								// worth 30 GRAVITY in a sum of 50 leaves 20.
								int[] add		= GameCalc.GetScrapResourceArms( arms );
								
								// 獲得資源から除く
								mGetResource[(int)DataResource.TYPE.GRAVITY]		-= add[(int)DataResource.TYPE.GRAVITY];
								mGetResource[(int)DataResource.TYPE.PHOTON]			-= add[(int)DataResource.TYPE.PHOTON];
								mGetResource[(int)DataResource.TYPE.RAREMETAL]		-= add[(int)DataResource.TYPE.RAREMETAL];
								mGetResource[(int)DataResource.TYPE.NANOMACHINE]	-= add[(int)DataResource.TYPE.NANOMACHINE];
								
								foreach ( string resource in UserData.Resource.Types ) {
									//獲得資源を描画
									int add2		= mGetResource[(int)UserData.Resource[resource].TYPE] > MAX_DISP_GET_RES ? MAX_DISP_GET_RES : mGetResource[(int)UserData.Resource[resource].TYPE];
									mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
									mAe[(int)AE.BASE][resource+"_Plus"].String	= "+" + add2.ToString();
								}
								
								mScrapArms.Remove( arms );
							}
						}
						mArmsList.SetSelectNumText( mScrapArms.Count, SELECT_MAX );
						
						// リストの更新
						mArmsList.SetBaseList(
							UserData.Arms.GetHoldArms( ( HoldArms a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Arms[0] && a != UserData.Reserve.Arms[1] ); } )	//一覧を設定する
						);
						mArmsList.CheckList.Clear();
						foreach ( HoldArms arms in mScrapArms ) {
							mArmsList.CheckList.Add( arms );
						}
					}
					
					//リストを再表示
					mArmsList.Play();
					// Restarts what opening the status stopped, so the list screen comes back as
					// it was.
					mAe[(int)AE.BASE].Play();
					mAe[(int)AE.TUB_ARMS].Play();
					
					//ステート変更
					mState = STATE.LIST;
				}
			}
			else if ( mCategory == CATEGORY.GG ) {
				mGGStatus.Main();
				
				// Same return flow as arms, using LockRobot, the GG filter and TUB_GG.
				if ( !mGGStatus.IsSlide && mTapReturn ) {
					mTapReturn = false;
					
					//ステータス画面オフ
					mGGStatus.DispOff();
					
					// リストの選択解除
					if ( mGGStatus.LockRobot.Count > 0 ) {
						foreach ( HoldRobot robot in mGGStatus.LockRobot ) {
							// 選択済みならリストを更新
							if ( mScrapGG.Contains( robot ) ) {
								int[] add		= GameCalc.GetScrapResourceGG( robot );
								
								// 獲得資源から除く
								mGetResource[(int)DataResource.TYPE.GRAVITY]		-= add[(int)DataResource.TYPE.GRAVITY];
								mGetResource[(int)DataResource.TYPE.PHOTON]			-= add[(int)DataResource.TYPE.PHOTON];
								mGetResource[(int)DataResource.TYPE.RAREMETAL]		-= add[(int)DataResource.TYPE.RAREMETAL];
								mGetResource[(int)DataResource.TYPE.NANOMACHINE]	-= add[(int)DataResource.TYPE.NANOMACHINE];
								
								foreach ( string resource in UserData.Resource.Types ) {
									//獲得資源を描画
									int add2		= mGetResource[(int)UserData.Resource[resource].TYPE] > MAX_DISP_GET_RES ? MAX_DISP_GET_RES : mGetResource[(int)UserData.Resource[resource].TYPE];
									mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
									mAe[(int)AE.BASE][resource+"_Plus"].String	= "+" + add2.ToString();
								}
								
								mScrapGG.Remove( robot );
							}
						}
						mGGList.SetSelectNumText( mScrapGG.Count, SELECT_MAX );
						
						// リストの更新
						mGGList.SetBaseList(
							UserData.Robots.GetHoldRobot( ( HoldRobot a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Robot ); } )	//一覧を設定する
						);
						mGGList.CheckList.Clear();
						foreach ( HoldRobot robot in mScrapGG ) {
							mGGList.CheckList.Add( robot );
						}
					}
					
					//リストを再表示
					mGGList.Play();
					mAe[(int)AE.BASE].Play();
					mAe[(int)AE.TUB_GG].Play();
					
					//ステート変更
					mState = STATE.LIST;
				}
			}
			break;
			
		case STATE.EFFECT_FADE:		//エフェクト前のフェードアウト待ち
		
			// Fade.Check returning false means the fade-out has finished. Behind the black screen
			// the current list is stopped and refilled from user data, so scrapped items leave it;
			// it is not played again until RESULT_FADE.
			if ( !Garrimex.Fade.Check() ) {
				mAe[(int)AE.BASE].Stop();
				
				//残りのリストを更新
				if ( mCategory == CATEGORY.ARMS ) {
					mArmsList.Stop();
					mArmsList.SetBaseList(
						UserData.Arms.GetHoldArms( ( HoldArms a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Arms[0] && a != UserData.Reserve.Arms[1] ); } )	//一覧を設定する
					);
				}
				else if ( mCategory == CATEGORY.GG ) {
					mGGList.Stop();
					mGGList.SetBaseList(
						UserData.Robots.GetHoldRobot( ( HoldRobot a ) => { return ( a != null && !a.IsTeam && !a.Lock && a != UserData.Reserve.Robot ); } )	//一覧を設定する
					);
				}
				else if ( mCategory == CATEGORY.MAT ) {
					mMatList.Stop();
					mMatList.SetBaseList(
						UserData.Materials.GetHoldMaterials( ( HoldMaterial a ) => { return ( a != null && a.Count > 0 ); } )	//一覧を設定する
					);
				}
				
				//タブ停止
				mAe[(int)AE.TUB_ARMS].Stop();
				mAe[(int)AE.TUB_GG].Stop();
				mAe[(int)AE.TUB_ITEM].Stop();
				
				// With PowerUpSkip off, the screen fades in at once and the "Effect" segment
				// plays, leading to EFFECT. With it on, a 0.3 fade-in goes straight to the
				// "Result" segment and RESULT.
				if ( !UserData.Option.PowerUpSkip ) {
					//フェードイン開始
					Garrimex.Fade.In( 0 );
					
					//ステート変更
					mState = STATE.EFFECT;
					
					//エフェクト開始
					mAe[(int)AE.EFFECT].Play( "Effect" );
					SePlayer.Play( "Se/sysse0023" );
				}
				else {
					//フェードイン開始
					Garrimex.Fade.In( 0.3f );
					
					//結果画面から開始
					mState			= STATE.RESULT;
					mAe[(int)AE.EFFECT].Play( "Result" );
					SePlayer.Play( "Se/sysse0020" );
				}
				
				// Looping is turned off so EndFrame can become true, and the main menu stays
				// disabled until RESULT_FADE.
				mAe[(int)AE.EFFECT].Loop		= false;
				MainMenu.Enable					= false;
			}
			break;
		
		case STATE.EFFECT:			//エフェクト中
			
			// A finished touch or the end of the effect segment moves on to the result segment.
			if ( Garrimex.Touch.End() || mAe[(int)AE.EFFECT].EndFrame ) {
				//結果表示開始
				mAe[(int)AE.EFFECT].Play( "Result" );
				mAe[(int)AE.EFFECT].Loop		= false;
				
				//ステート変更
				mState = STATE.RESULT;
				
				SePlayer.Play( "Se/sysse0020" );
			}
			break;
			
		case STATE.RESULT:			//結果表示中
			
			if ( Garrimex.Touch.End() ) {
				// A first tap before the end jumps to EFFECT_END_FRAME; a later tap, once EndFrame
				// is true, starts the 0.3 fade-out.
				if ( !mAe[(int)AE.EFFECT].EndFrame ) {
					//エフェクト終了フレームに移動
					mAe[(int)AE.EFFECT].Play( EFFECT_END_FRAME, EFFECT_END_FRAME );
				}
				else {
					//フェードアウト開始
					Garrimex.Fade.Out( 0.3f );
					
					//ステート変更
					mState = STATE.RESULT_FADE;
				}
			}
			break;
			
		case STATE.RESULT_FADE:		//結果画面のフェードアウト待ち
			
			// After the fade-out the background and current list play again. SetCategory on the
			// same category then resets the preview, counters and tabs and sets CHANGE_CATEGORY,
			// replacing the LIST set here, so the list is refilled on the next frame.
			if ( !Garrimex.Fade.Check() ) {
				//ステート変更
				mState = STATE.LIST;
				
				//フェードイン開始
				Garrimex.Fade.In( 0.3f );
				
				//背景表示
				mAe[(int)AE.EFFECT].Stop();
				mAe[(int)AE.BASE].Play();
				
				//リスト再生
				if ( mCategory == CATEGORY.ARMS ) {
					mArmsList.Play();
				}
				else if ( mCategory == CATEGORY.GG ) {
					mGGList.Play();
				}
				else if ( mCategory == CATEGORY.MAT ) {
					mMatList.Play();
				}
				
				//リスト更新
				SetCategory( mCategory );
				
				// Undoes the tap block set when Yes was chosen and the Enable block set in
				// EFFECT_FADE.
				MainMenu.EnableTap			= true;
				MainMenu.Enable				= true;
			}
			break;
		}
		
		//描画
		Disp();
	}
	
/*===========================================================================*/
/*◆入力開始
/*===========================================================================*/
	public override void UpdateStart()
	{
		IsActive		= true;
		ChangeRoom		= -1;
	}
	
/*===========================================================================*/
/*◆入力終了
/*===========================================================================*/
	public override void UpdateEnd()
	{
		IsActive		= false;
		ChangeRoom		= -1;
	}
	
/*===========================================================================*/
/*◆戻る押した
/*===========================================================================*/
	public override void ReturnEnd()
	{
		// Only records the press; the state machine reads it later.
		mTapReturn		= true;
	}
	
/*===========================================================================*/
/*◆カテゴリー変更
/*===========================================================================*/
	void SetCategory( CATEGORY _ctg )
	{
		// Every call resets all four preview sums and all three selection lists, whatever the
		// target. It plays only the target tab, clears CheckList and the counter of the other arms
		// or GG list, resets the materials list counter, calls StopMaking on the other lists, and
		// always leaves mState at CHANGE_CATEGORY.
		mCategory		= _ctg;
		
		//資源獲得リセット
		foreach ( string resource in UserData.Resource.Types ) {
			// Labels show the amounts held now and "+0", matching the zeroed sums.
			mAe[(int)AE.BASE][resource].String			= UserData.Resource[resource].Now.ToString();
			mAe[(int)AE.BASE][resource+"_Plus"].String	= "+0";
		}
		
		if ( _ctg == CATEGORY.ARMS ) {
			//リストリセット
			mGetResource[(int)DataResource.TYPE.GRAVITY]		= 0;
			mGetResource[(int)DataResource.TYPE.PHOTON]			= 0;
			mGetResource[(int)DataResource.TYPE.RAREMETAL]		= 0;
			mGetResource[(int)DataResource.TYPE.NANOMACHINE]	= 0;
			mScrapArms.Clear();
			mScrapGG.Clear();
			mScrapMat.Clear();
			
			//タブ点灯
			mAe[(int)AE.TUB_ARMS].Play();
			mAe[(int)AE.TUB_GG].Stop();
			mAe[(int)AE.TUB_ITEM].Stop();
			
			//他のリストを停止
			if ( mGGList != null ) {
				mGGList.CheckList.Clear();				// 選択数削除
				mGGList.SetSelectNumText( 0, SELECT_MAX );
				mGGList.StopMaking();
			}
			if ( mMatList != null ) {
				mMatList.SetSelectNumText( 0, SELECT_MAX );
				mMatList.StopMaking();
			}
			
			//リストの更新
			mState				= STATE.CHANGE_CATEGORY;
		}
		else if ( _ctg == CATEGORY.GG ) {
			//リストリセット
			mGetResource[(int)DataResource.TYPE.GRAVITY]		= 0;
			mGetResource[(int)DataResource.TYPE.PHOTON]			= 0;
			mGetResource[(int)DataResource.TYPE.RAREMETAL]		= 0;
			mGetResource[(int)DataResource.TYPE.NANOMACHINE]	= 0;
			mScrapArms.Clear();
			mScrapGG.Clear();
			mScrapMat.Clear();
			
			//タブ点灯
			mAe[(int)AE.TUB_ARMS].Stop();
			mAe[(int)AE.TUB_GG].Play();
			mAe[(int)AE.TUB_ITEM].Stop();
			
			//他のリストを停止
			if ( mArmsList != null ) {
				mArmsList.CheckList.Clear();				// 選択数削除
				mArmsList.SetSelectNumText( 0, SELECT_MAX );
				mArmsList.StopMaking();
			}
			if ( mMatList != null ) {
				mMatList.SetSelectNumText( 0, SELECT_MAX );
				mMatList.StopMaking();
			}
			
			//リストの更新
			mState					= STATE.CHANGE_CATEGORY;
		}
		else {
			//リストリセット
			mGetResource[(int)DataResource.TYPE.GRAVITY]		= 0;
			mGetResource[(int)DataResource.TYPE.PHOTON]			= 0;
			mGetResource[(int)DataResource.TYPE.RAREMETAL]		= 0;
			mGetResource[(int)DataResource.TYPE.NANOMACHINE]	= 0;
			mScrapArms.Clear();
			mScrapGG.Clear();
			mScrapMat.Clear();
			
			//タブ点灯
			mAe[(int)AE.TUB_ARMS].Stop();
			mAe[(int)AE.TUB_GG].Stop();
			mAe[(int)AE.TUB_ITEM].Play();
			
			//他のリストを停止
			if ( mArmsList != null ) {
				mArmsList.CheckList.Clear();				// 選択数削除
				mArmsList.SetSelectNumText( 0, SELECT_MAX );
				mArmsList.StopMaking();
			}
			if ( mGGList != null ) {
				mGGList.CheckList.Clear();				// 選択数削除
				mGGList.SetSelectNumText( 0, SELECT_MAX );
				mGGList.StopMaking();
			}
			
			//リストの更新
			mState					= STATE.CHANGE_CATEGORY;
		}
		
		//ボタンの色も合わせる
		mAe[(int)AE.TUB_ARMS]["TubGg"].Visible		= ( _ctg == CATEGORY.ARMS );
		// Each tab animation shows its two switch buttons only while its own category is current,
		// matching the Active checks in LIST. Example: with MAT, only TUB_ITEM's TubArms and TubGg
		// are visible.
		mAe[(int)AE.TUB_ARMS]["TubItem"].Visible	= ( _ctg == CATEGORY.ARMS );
		mAe[(int)AE.TUB_GG]["TubArms"].Visible		= ( _ctg == CATEGORY.GG );
		mAe[(int)AE.TUB_GG]["TubItem"].Visible		= ( _ctg == CATEGORY.GG );
		mAe[(int)AE.TUB_ITEM]["TubArms"].Visible	= ( _ctg == CATEGORY.MAT );
		mAe[(int)AE.TUB_ITEM]["TubGg"].Visible		= ( _ctg == CATEGORY.MAT );
	}
	
/*===========================================================================*/
/*◆スクラップ処理
/*===========================================================================*/
	void DoScrap(System.Action _cb)
	{
		//スクラップで獲得できる素材を調べる
		Dictionary<string, int>	getMatDic	= new Dictionary<string, int>();
		// Collects the materials that origin data says the scrapped arms or GG return, summing
		// duplicates: two arms each returning material "X" with num 2 give X=4. Entries with a
		// null or "NONE" material are skipped, and the materials category collects nothing.
		if ( mCategory == CATEGORY.ARMS ) {
			foreach ( HoldArms scrap in mScrapArms ) {
				string material		= OriginData.Arms[scrap.AID].ReMaterial;
				int num				= OriginData.Arms[scrap.AID].ReMaterialNum;
				if ( material != null && material != "NONE" ) {
					if ( !getMatDic.ContainsKey( material ) ) {
						getMatDic.Add( material, num );
					}
					else {
						getMatDic[material]	+= num;
					}
				}
			}
		}
		else if ( mCategory == CATEGORY.GG ) {
			foreach ( HoldRobot scrap in mScrapGG ) {
				string material		= OriginData.Robots[scrap.RID].ReMaterial;
				int num				= OriginData.Robots[scrap.RID].ReMaterialNum;
				if ( material != null && material != "NONE" ) {
					if ( !getMatDic.ContainsKey( material ) ) {
						getMatDic.Add( material, num );
					}
					else {
						getMatDic[material]	+= num;
					}
				}
			}
		}

		//オンライン処理
		System.Action online = delegate() {
			//APIから現在の資源量と獲得量を取得
			int[] tempDataResource	= new int[mGetResource.Length];
			// Reads the new totals and the gains reported by the server; the gains replace the
			// preview sum, so the result shows the server's numbers.
			tempDataResource[(int)DataResource.TYPE.GRAVITY]		= BaseAPI.getInt(BaseAPI.DATA.RESOURCE_GRAVITY);
			tempDataResource[(int)DataResource.TYPE.PHOTON]			= BaseAPI.getInt(BaseAPI.DATA.RESOURCE_PHOTON);
			tempDataResource[(int)DataResource.TYPE.RAREMETAL]		= BaseAPI.getInt(BaseAPI.DATA.RESOURCE_RAREMETAL);
			tempDataResource[(int)DataResource.TYPE.NANOMACHINE]	= BaseAPI.getInt(BaseAPI.DATA.RESOURCE_NANOMACHINE);
			mGetResource[(int)DataResource.TYPE.GRAVITY]			= BaseAPI.getInt(BaseAPI.DATA.ADD_GRAVITY);
			mGetResource[(int)DataResource.TYPE.PHOTON]				= BaseAPI.getInt(BaseAPI.DATA.ADD_PHOTON);
			mGetResource[(int)DataResource.TYPE.RAREMETAL]			= BaseAPI.getInt(BaseAPI.DATA.ADD_RAREMETAL);
			mGetResource[(int)DataResource.TYPE.NANOMACHINE]		= BaseAPI.getInt(BaseAPI.DATA.ADD_NANOMACHINE);

			// 資源獲得・リスト更新
			foreach ( string resource in UserData.Resource.Types ) {
				// User resources are set to the server totals and the labels go back to "+0".
				UserData.Resource.Set( resource, tempDataResource[(int)UserData.Resource[resource].TYPE] );
				mAe[(int)AE.BASE][resource].String		= UserData.Resource[resource].Now.ToString();
				mAe[(int)AE.BASE][resource+"_Plus"].String	= "+0";
			}
			
			//素材一覧更新
			Dictionary<string, int>	preMatDic	= new Dictionary<string, int>();
			// Records each expected material's held count before the server data is merged; a
			// material not held yet counts as 0.
			foreach ( string m in getMatDic.Keys ) {
				int mat		= UserData.Materials.FindSameMaterial( m ) != null ? UserData.Materials.FindSameMaterial( m ).Count : 0;
				preMatDic.Add( m, mat );
			}
			
			// Each entry of the MATERIALS data is turned into a HoldMaterial and stored with
			// UserData.Materials.Set.
			JsonData json	= BaseAPI.getData( BaseAPI.DATA.MATERIALS );
			if ( json != null ) {
				for ( int i = 0; i < json.Count; i++ ) {
				    HoldMaterial mat  = new HoldMaterial();
				    mat.SetServerData( json[i] );
				    UserData.Materials.Set( mat );
				}
			}
			
			List<string> keys		= new List<string>(getMatDic.Keys);
			foreach ( string k in keys ) {
				// The real gain is the count after the merge minus the count before, for example 3
				// before and 7 after gives 4.
				getMatDic[k]			= UserData.Materials.FindSameMaterial( k ).Count - preMatDic[k];
			}
			// The result is prepared before the local items are deleted.
			SetResultAe( getMatDic );
			
			
			if ( mCategory == CATEGORY.ARMS ) {
				//武器のリストを削除
				foreach ( HoldArms scrap in mScrapArms ) {
					// Scrapped arms are deleted by DUID. The online materials branch calls no Use;
					// their counts come from the MATERIALS data merged above.
					UserData.Arms.Delete( scrap.DUID );
				}
				mScrapArms.Clear();
				mArmsList.SetSelectNumText( mScrapArms.Count, SELECT_MAX );
			}
			else if ( mCategory == CATEGORY.GG ) {
				//GGのリストを削除
				foreach ( HoldRobot scrap in mScrapGG ) {
					UserData.Robots.Delete( scrap.DUID );
				}
				mScrapGG.Clear();
				mGGList.SetSelectNumText( mScrapGG.Count, SELECT_MAX );
			}
			else if ( mCategory == CATEGORY.MAT ) {
				//素材のリストを削除
				mScrapMat.Clear();
				mMatList.SetSelectNumText( mScrapMat.Count, SELECT_MAX );
			}
			
			//コールバック
			if ( _cb != null ) _cb();
			
		};
		
		//オフライン処理
		System.Action offline = delegate() {
			//獲得資源・リスト削除
			if ( mCategory == CATEGORY.ARMS ) {
				//武器のリストを削除
				foreach ( HoldArms scrap in mScrapArms ) {
					// Offline, the gains are computed locally per item and added to each user
					// resource, and the items are deleted; mGetResource keeps the preview sum,
					// which SetResultAe then shows.
					int[] add		= GameCalc.GetScrapResourceArms( scrap );
					foreach ( string resource in UserData.Resource.Types ) {
						UserData.Resource[resource].Add( add[(int)UserData.Resource[resource].TYPE] );
					}
					UserData.Arms.Delete( scrap.DUID );
				}
				mScrapArms.Clear();
				mArmsList.SetSelectNumText( mScrapArms.Count, SELECT_MAX );
			}
			else if ( mCategory == CATEGORY.GG ) {
				//GGのリストを削除
				foreach ( HoldRobot scrap in mScrapGG ) {
					int[] add		= GameCalc.GetScrapResourceGG( scrap );
					foreach ( string resource in UserData.Resource.Types ) {
						UserData.Resource[resource].Add( add[(int)UserData.Resource[resource].TYPE] );
					}
					UserData.Robots.Delete( scrap.DUID );
				}
				mScrapGG.Clear();
				mGGList.SetSelectNumText( mScrapGG.Count, SELECT_MAX );
			}
			else if ( mCategory == CATEGORY.MAT ) {
				//素材のリストを削除
				foreach ( CommonListMaterial.MatCell mat in mScrapMat ) {
					// Each material cell adds its gain, consumes cell.Count from its material, and
					// deletes the material once its count reaches 0 or less.
					int[] add		= GameCalc.GetScrapResourceMaterial( mat.Material, mat.Count );
					foreach ( string resource in UserData.Resource.Types ) {
						UserData.Resource[resource].Add( add[(int)UserData.Resource[resource].TYPE] );
					}
					//削除分だけ素材を消費する
					mat.Material.Use( mat.Count );
					
					//ローカル処理
					if ( mat.Material.Count <= 0 ) UserData.Materials.Delete( mat.Material.DUID );
				}
				mScrapMat.Clear();
				mMatList.SetSelectNumText( mScrapMat.Count, SELECT_MAX );
			}
			
			// Offline, the result shows the material amounts from origin data collected at the
			// start.
			SetResultAe( getMatDic );
			
			//コールバック
			if ( _cb != null ) _cb();
			
		};
		
		if ( mCategory == CATEGORY.ARMS ) {
			//文字列作成
			string ids				= null;
			// Only DUIDs of 0 or more are sent. Example: DUIDs 12 and 40 build "12,40," and then
			// "12,40,-1".
			foreach ( HoldArms scrap in mScrapArms ) {
				int arId			= scrap.DUID;
				if ( arId >= 0 ) {
					ids				= ids + arId + ",";
				}
			}
			// With no usable id no request is made and the callback runs at once, so the effect
			// still plays with nothing changed.
			if ( string.IsNullOrEmpty( ids ) ) {
				_cb();
			}
			else {					//末尾のカンマ対策で-1を付ける
				ids				= ids + "-1";
				// The request is queued; online or offline runs later depending on how it
				// completes, and CheckNotice is called right after queuing.
				BaseAPI.AddQueue( delegate() {
					WebAPI.Arms.scrap_batch( ids, online, offline );
				});
				MainMenu.CheckNotice();
			}
		}
		else if ( mCategory == CATEGORY.GG ) {
			//文字列作成
			string ids				= null;
			foreach ( HoldRobot scrap in mScrapGG ) {
				int rId			= scrap.DUID;
				if ( rId >= 0 ) {
					ids				= ids + rId + ",";
				}
			}
			if ( string.IsNullOrEmpty( ids ) ) {
				_cb();
			}
			else {					//末尾のカンマ対策で-1を付ける
				ids				= ids + "-1";
				BaseAPI.AddQueue( delegate() {
					WebAPI.Robot.scrap_batch( ids, online, offline );
				});
				MainMenu.CheckNotice();
			}
		}
		else if ( mCategory == CATEGORY.MAT ) {
			//同じ種類の素材を集約
			Dictionary<string, int>	scrapCountMatIdMat	= new Dictionary<string, int>();
			// Cells of the same MID are merged: counts 3 and 5 of one MID send a single entry of
			// 8.
			foreach ( CommonListMaterial.MatCell scrap in mScrapMat ) {
				if ( !scrapCountMatIdMat.ContainsKey( scrap.Material.MID ) ) {
					scrapCountMatIdMat.Add( scrap.Material.MID, scrap.Count );
				}
				else {
					scrapCountMatIdMat[scrap.Material.MID]	+= scrap.Count;
				}
			}
			
			string[] ids				= new string[scrapCountMatIdMat.Count];
			int[] quantitys			= new int[scrapCountMatIdMat.Count];
			int i					= 0;
			foreach ( KeyValuePair<string, int> scrapKey in scrapCountMatIdMat ) {
				ids[i]				= scrapKey.Key;
				int countVal		= scrapKey.Value;
				// A merged count of 0 or less leaves that quantity at its default 0.
				if ( countVal > 0 ) quantitys[i]		= countVal;
				i++;
			}
			
			// If any merged MID is null or empty, no request is sent and the callback runs at
			// once.
			if ( ids == null || System.Array.Exists( ids, ( id )=>{ return string.IsNullOrEmpty( id ); } ) ) {
				_cb();
			}
			else {
				BaseAPI.AddQueue( delegate() {
					WebAPI.Material.scrap_batch( ids, quantitys, online, offline );
				});
				MainMenu.CheckNotice();
			}
		}
	}
	
/*===========================================================================*/
/*◆結果画面AE設定
/*===========================================================================*/
	void SetResultAe( Dictionary<string, int> _getMatDic )
	{
		//獲得資源を設定
		foreach ( string resource in UserData.Resource.Types ) {
			// Writes "+N" from mGetResource into the effect animation's layer for each resource
			// type; this value is not clamped to MAX_DISP_GET_RES.
			mAe[(int)AE.EFFECT][resource].String	= "+" + mGetResource[(int)UserData.Resource[resource].TYPE];
		}
		// A new zero array replaces the sums so the next selection starts counting from 0.
		mGetResource								= new int[mGetResource.Length];		// リセット
		
		//獲得素材を設定
		List<string> matKeys		= new List<string>(_getMatDic.Keys);
		// Sorts the material ids by ascending origin SortId; subtracting the two values gives the
		// comparison order.
		matKeys.Sort( ( string a, string b ) => { return OriginData.Materials[a].SortId - OriginData.Materials[b].SortId; } );
		// The first matKeys.Count cells play with their amount and the rest are stopped. Each icon
		// stays hidden until its atlas loads, and the copied index keeps each callback on its own
		// cell.
		for ( int i = 0; i < SELECT_MAX; i++ ) {
			if ( matKeys.Count > i ) {
				//枠を表示
				mGetMatAe[i].Play();
				
				//獲得数
				mGetMatAe[i]["Material"].String			= _getMatDic[matKeys[i]].ToString();
				
				//獲得アイコン
				mGetMatAe[i]["MaterialIcon"].Visible	= false;
				int index	= i;		//クロージャ対策
				Loader.Atlas.CreateInsertAsync(
					OriginData.MaterialToIconPath( matKeys[i] ),
					( Garrimex.Atlas _icon ) => {
						// Once loaded, the icon layer is shown and replaced with the atlas's first
						// entry.
						mGetMatAe[index]["MaterialIcon"].Visible	= true;
						mGetMatAe[index]["MaterialIcon"]			= _icon[0];
					}
				);
			}
			else {
				mGetMatAe[i].Stop();
			}
		}
	}
}
