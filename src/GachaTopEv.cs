/*
 * Shows up to four box-gacha tabs loaded from the server and lets the player switch tabs, draw
 * from the selected box, view or reset its prize list, open help pages and jump to the linked
 * event. ResourceLoad fetches the tab data through GetGacha and then loads the atlas and
 * animation; DispStart builds the tab strip and selects a tab through SetTab. From then on
 * UpdateMain runs a per-frame state machine that polls taps. Network and dialog callbacks advance
 * mState; while one is pending the state is NONE. The static TabPos survives between visits, and
 * SetTab compares against it to decide whether to rebuild the screen. Draw results gathered in
 * mGetList are handed to the result and cinema rooms when the state reaches TO_CINEMA.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Input handling in UpdateMain is gated by IsActive, while drawing continues whenever the game
/// object is active.
/// </summary>
public class GachaTopEv : BaseRoom
{
	// 定数 ===============================================================
	
	public const int TAB_NUM = 4;
	
	/// <summary>
	/// Draw counts for the three buttons. On star-badge tabs BUY_COUNT30 takes the place of
	/// BUY_COUNT50. BUY_COUNT1 and BUY_COUNT10 also act as the ticket thresholds for showing
	/// buttons 2 and 3.
	/// </summary>
	private const int BUY_COUNT1 = 1;
	private const int BUY_COUNT10 = 10;
	private const int BUY_COUNT30 = 30;
	private const int BUY_COUNT50 = 50;
	
	/// <summary>
	/// NONE parks the state machine while an async call or dialog is pending; UpdateMain does
	/// nothing until a callback assigns a new state.
	/// </summary>
	private enum STATE
	{
		NONE,
		BANNER_LOAD,
		IDLE,
		LOAD_LIST,
		LIST,
		CHECK,
		WEBVIEW,
		HOLDERCHK,
		TO_CINEMA,
		TO_FACTORY,
		TO_SHOP,
	}
	
	/// <summary>
	/// Indexes mAe; MAX only sizes the array.
	/// </summary>
	private enum AE
	{
		TOP,
		MAX,
	}
	
	/// <summary>
	/// Per-tab data parsed from the server. Tab is a struct held in an array, so fields are always
	/// written through mTabs[i]; writing to a local copy would leave the array unchanged.
	/// </summary>
	public struct Tab
	{
		public bool Enable;
		public string ID;
		public string Name;
		public string EventID;
		public bool EventJoined;
		
		public DateTime Limit;
		public bool LimitDisp;
		public string Banner;
		
		/// <summary>
		/// Times caps how many draws are offered on the tab, and is shown with Max as the
		/// "Times/Max" reminder text.
		/// </summary>
		public int Times;
		public int Max;
		
		public string Ticket;
		
		public bool ResetEnable;
		
		public string URL;
		
		/// <summary>
		/// Maps prize id to its effect flag. ReceiveReward indexes this dictionary directly, so a
		/// result id that is not a key throws KeyNotFoundException.
		/// </summary>
		public Dictionary<string,bool> IsEffectPrize;
		
		/// <summary>
		/// Filled by GetPrizeList and pushed into mPrizeList each time the list view is opened.
		/// </summary>
		public List<CommonListEvent.EventPrize> PrizeListBase;
	}

	// セーブされる値 =====================================================
	
	public static int TabPos = 0;
	
	// インスペクター参照 =================================================
	
	[SerializeField] GachaCinemaRoom mGachaCinema;
		
	// プライベート =======================================================
	
	private STATE mState;
	
	/// <summary>
	/// Set by ReturnEnd and consumed (reset to false) by the IDLE or LIST state on the next frame.
	/// </summary>
	private bool mTapReturn;
	
	private Tab[] mTabs = new Tab[TAB_NUM];
	
	/// <summary>
	/// Draw count chosen by the tapped button and passed to EvTicketGacha.
	/// </summary>
	private int mGachaNum;
	
	/// <summary>
	/// Recreated in DispStart and appended to by ReceiveReward. The same list object is handed to
	/// GachaResultEvent.
	/// </summary>
	private List<CommonListEvent.EventPrize> mGetList;
	
	/// <summary>
	/// Counts for buttons 2 and 3, recomputed by SetTab from the tab's ticket balance and ticket
	/// kind.
	/// </summary>
	private int mMultiNum10;
	private int mMultiNum50;
	
	/// <summary>
	/// Kept so that HOLDERCHK can pump it each frame and TO_FACTORY can read its next scene.
	/// </summary>
	private UIHolderCheck mUIHolderCheck;
	
	// リソース
	private Garrimex.Atlas mAtlas;
	/// <summary>
	/// Created lazily on the first BoxInfoBtn tap; the LOAD_LIST state waits for it to finish
	/// loading.
	/// </summary>
	private CommonListEvent mPrizeList;
	private BannerTextureManager mBunnerManager;
	
	protected override void Init()
	{
		
	}
	
	protected override void Quit()
	{
		
	}
	
	/// <summary>
	/// Each frame, when active, runs one step of the state machine and then draws the top animation
	/// and prize list. Branches that start async work set mState to NONE first, so the same tap
	/// cannot fire twice.
	/// </summary>
	protected override void UpdateMain()
	{
		if( IsActive )
		{
			switch( mState )
			{
			// Input stays blocked until the banner texture arrives; only then is it assigned and
			// the state moved to IDLE.
			case STATE.BANNER_LOAD:
				Garrimex.Atlas.Texture banner = mBunnerManager.GetAsync();
				if( banner != null )
				{
					Garrimex.AeLayer layer = mAe[(int)AE.TOP]["MainProduct"];
					layer.Texture = banner;
					layer.Visible = true;
					mState = STATE.IDLE;
				}
				break;
			case STATE.IDLE:
				// Returning hands control back with ChangeRoom 0.
				if( mTapReturn )
				{
					mTapReturn = false;
					IsActive = false;
					ChangeRoom = 0;
				}
				else if( !mAe[(int)AE.TOP]["GachaBtnG1"].Visible && mAe[(int)AE.TOP]["GachaBtn1"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mGachaNum = BUY_COUNT1;
					mState = STATE.CHECK;
				}
				else if( mAe[(int)AE.TOP]["GachaBtn2"].Visible && mAe[(int)AE.TOP]["GachaBtn2"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mGachaNum = mMultiNum10;
					mState = STATE.CHECK;
				}
				else if( mAe[(int)AE.TOP]["GachaBtn3"].Visible && mAe[(int)AE.TOP]["GachaBtn3"].Tap )
				{
					TouchEffect.Se = "Se/sysse0002";
					mGachaNum = mMultiNum50;
					mState = STATE.CHECK;
				}
				else if( mAe[(int)AE.TOP]["HelpBtn"].Tap && mAe[(int)AE.TOP]["HelpBtn"].Visible )
				{
					TouchEffect.Se = "Se/sysse0002";
					// The help URL is the server base URL plus the tab's relative URL. The WEBVIEW
					// state waits until the close callback restores IDLE.
					string url = OriginData.Url["SERVER"];
					url += mTabs[TabPos].URL;
					FullWebView.Open( url, true, () => mState = STATE.IDLE, "WebView" );
					mState = STATE.WEBVIEW;
				}
				else if( mAe[(int)AE.TOP]["GachaBtn"].Tap && mAe[(int)AE.TOP]["GachaBtn"].Visible )
				{
					TouchEffect.Se = "Se/sysse0002";
					// Unlike HelpBtn, this branch does not leave IDLE; the close callback only
					// sets IDLE again.
					string url = OriginData.Url.ServerSwitch( "GIRL_BOX_DETAIL" );
					FullWebView.Open( url, true, () => mState = STATE.IDLE, "WebView" );
				}
				else if( mAe[(int)AE.TOP]["ResetBtn"].Tap && mAe[(int)AE.TOP]["ResetBtn"].Visible )
				{
					TouchEffect.Se = "Se/sysse0002";
					// On Yes the chain is: reset the box, re-fetch all tabs, then redraw. TabPos
					// is set to -1 because SetTab returns early when asked for the tab already
					// selected.
					mState = STATE.NONE;
					MessageBox.PlayYesNo( OriginData.SysTexts["GACHA_BOX_RESET"],()=>{
						ResetPrizeList( TabPos, ()=>{
							GetGacha( ()=>{
								int num = TabPos;
								TabPos = -1;
								SetTab( num );
							});
						});
					},()=>{
						mState = STATE.IDLE;
					});
				}
				else if( mAe[(int)AE.TOP]["BoxInfoBtn"].Tap && mAe[(int)AE.TOP]["BoxInfoBtn"].Visible )
				{
					TouchEffect.Se = "Se/sysse0002";
					// Once the list object exists, only fresh prize data is fetched. On the first
					// tap the object is created and LOAD_LIST waits for it to load.
					if( mPrizeList != null )
					{
						mState = STATE.NONE;
						GetPrizeList( TabPos, ()=>{
							mPrizeList.SetBaseList( mTabs[TabPos].PrizeListBase );
							mPrizeList.SetResetButtonEnable( mTabs[TabPos].ResetEnable );
							mPrizeList.SetEventTopButtonEnable( SystemEvent.Holding && OriginData.SystemEvents[SystemEvent.Prefix].BoxGacha == mTabs[TabPos].ID );
							mPrizeList.SetReminderText( mTabs[TabPos].Times+"/"+mTabs[TabPos].Max );
							mState = STATE.LIST;
							mAe[(int)AE.TOP].Stop();
							mPrizeList.Play( CommonListEvent.MODE.TOP );
						});
					}
					else
					{
						BaseLoader.EnableGauge = false;
						mPrizeList = new CommonListEvent();
						mState = STATE.LOAD_LIST;
					}
				}
				else if( mAe[(int)AE.TOP]["EventTopBtn"].Tap && mAe[(int)AE.TOP]["EventTopBtn"].Visible )
				{
					// HoldingCheck is asynchronous. A true result leaves for the event scene;
					// otherwise the room returns to IDLE.
					mState = STATE.NONE;
					SystemEvent.HoldingCheck( (bool check)=>{
						TouchEffect.Se = "Se/sysse0002";
						if( check )
						{
							ChangeScene = "SystemEvent";
							SystemEvent.NextRoom = SystemEvent.ROOM.StarGazer;
						}
						else
						{
							mState = STATE.IDLE;
						}
					}, mTabs[TabPos].EventID );
				}
				// 表示数だけ回って処理する様に変更
				else
				{
					// Only visible tabs respond; the first tapped tab wins.
					for( int i=0; i<TAB_NUM; i++ )
					{
						if( mAe[(int)AE.TOP]["Tab"+(i+1)].Visible && mAe[(int)AE.TOP]["Tab"+(i+1)].Tap )
						{
							TouchEffect.Se = "Se/sysse0002";
							SetTab( i );
							break;
						}
					}
				}
				break;
			case STATE.LOAD_LIST:
				// Mirrors the BoxInfoBtn path but also calls Init, which happens only here, right
				// after the list object finishes loading.
				if( mPrizeList.IsLoadComplete )
				{
					mState = STATE.NONE;
					GetPrizeList( TabPos, ()=>{
						mPrizeList.Init();
						mPrizeList.SetBaseList( mTabs[TabPos].PrizeListBase );
						mPrizeList.SetResetButtonEnable( mTabs[TabPos].ResetEnable );
						mPrizeList.SetEventTopButtonEnable( SystemEvent.Holding && OriginData.SystemEvents[SystemEvent.Prefix].BoxGacha == mTabs[TabPos].ID );
						mPrizeList.SetReminderText( mTabs[TabPos].Times+"/"+mTabs[TabPos].Max );
						mState = STATE.LIST;
						mAe[(int)AE.TOP].Stop();
						mPrizeList.Play( CommonListEvent.MODE.TOP );
					});
				}
				break;
			case STATE.LIST:
				// Main is called every frame while the list is shown. Returning goes through
				// BANNER_LOAD, which resumes IDLE once GetAsync yields a texture.
				mPrizeList.Main();
				if( mTapReturn )
				{
					TouchEffect.Se = "Se/sysse0002";
					mTapReturn = false;
					mPrizeList.Stop();
					mState = STATE.BANNER_LOAD;
					mAe[(int)AE.TOP].Play();
				}
				else if( mPrizeList.TapReset() )
				{
					TouchEffect.Se = "Se/sysse0002";
					mState = STATE.NONE;
					// Same reset chain as in IDLE, plus a prize-list re-fetch so the list reopens
					// with the new contents.
					MessageBox.PlayYesNo( OriginData.SysTexts["GACHA_BOX_RESET"],()=>{
						mPrizeList.Stop();
						ResetPrizeList( TabPos, ()=>{
							GetGacha( ()=>{
								GetPrizeList( TabPos, ()=>{
									int num = TabPos;
									TabPos = -1;
									SetTab( num );
									// SetTab leaves mState at BANNER_LOAD, so LIST is reassigned
									// after it to keep the list view in control.
									mState = STATE.LIST;
									mPrizeList.SetBaseList( mTabs[TabPos].PrizeListBase );
									mPrizeList.SetResetButtonEnable( mTabs[TabPos].ResetEnable );
									mPrizeList.SetEventTopButtonEnable( SystemEvent.Holding && OriginData.SystemEvents[SystemEvent.Prefix].BoxGacha == mTabs[TabPos].ID );
									mPrizeList.SetReminderText( mTabs[TabPos].Times+"/"+mTabs[TabPos].Max );
									mPrizeList.Play( CommonListEvent.MODE.TOP );
								});
							});
						});
					},()=>{
						mState = STATE.LIST;
					});
				}
				else if( mPrizeList.TapEventTop() )
				{
					mState = STATE.NONE;
					SystemEvent.HoldingCheck( (bool check)=>{
						TouchEffect.Se = "Se/sysse0002";
						if( check )
						{
							ChangeScene = "SystemEvent";
							SystemEvent.NextRoom = SystemEvent.ROOM.StarGazer;
						}
						else
						{
							mState = STATE.LIST;
						}
					}, mTabs[TabPos].EventID );
				}
				break;
			case STATE.CHECK:
				// A non-null checker means a dialog must be shown first. Its callbacks either
				// return to IDLE or move to TO_FACTORY.
				mUIHolderCheck = UIHolderCheck.Check( true,true,true,true, ()=>{
				    IsActive = false;
				    ChangeScene = "StarBadgeShop";
				});
				if( mUIHolderCheck != null )
				{
					mState = STATE.HOLDERCHK;
					mUIHolderCheck.OpenMsgBox( ()=>mState = STATE.IDLE, ()=>{
						mState = STATE.TO_FACTORY;
					},()=>{
						mState = STATE.IDLE;
					});
				}
				else if( mTabs[TabPos].Ticket == "STARBADGE" )
				{
					// Compares the star-badge balance with the chosen count. For example, with a
					// balance of 7 and a 10-draw, the dialog is formatted with 10 and 7, and Yes
					// leads to TO_SHOP.
					if( UserData.Root.StarBatchBuy >= mGachaNum )
					{
						mState = STATE.NONE;
						EvTicketGacha( mGachaNum, ()=>{
							mState = STATE.TO_CINEMA;
						});
					}
					else
					{
					    mState = STATE.NONE;
				        MessageBox.PlayYesNo( string.Format( OriginData.SysTexts["SB_GACHA_SB_BUY_NONE"], mGachaNum, UserData.Root.StarBatchBuy ), ()=> { // Yes
				            mState = STATE.TO_SHOP;
				        }, ()=>{ // No
				            mState = STATE.IDLE;
				        });
				        // The button labels are set right after PlayYesNo opens the dialog.
				        MessageBox.LabelYes = OriginData.SysTexts["SB_GACHA_SB_NONE_BUTTON_1"];
				        MessageBox.LabelNo = OriginData.SysTexts["SB_GACHA_SB_NONE_BUTTON_2"];
					}
				}
				else
				{
					mState = STATE.NONE;
					EvTicketGacha( mGachaNum, ()=>{
						mState = STATE.TO_CINEMA;
					});
				}
				break;
			case STATE.HOLDERCHK:
				// The checker drives its own dialog; its callbacks change mState.
				mUIHolderCheck.Update();
				break;
			case STATE.WEBVIEW:
				// 特に処理待ち
				break;
			case STATE.TO_CINEMA:
				// Routing uses the room numbers as they stand. If skip is off and a girl was won,
				// the room goes to 2 with the first girl found. If another effect prize was also
				// won, that room continues to 9 with the cinema set up. If there is an effect
				// prize but no girl, the room goes straight to 9. Otherwise, or with skip on, it
				// goes to 8.
				IsActive = false;
				if( !UserData.Option.GachaSkip )
				{
					CommonListEvent.EventPrize FindGet = mGetList.Find( (CommonListEvent.EventPrize a)=>a.Type == REWORD.REWARD_GIRL );
					bool FindEffect = mGetList.Find( (CommonListEvent.EventPrize a)=> a.IsEffect && (a.Type != REWORD.REWARD_GIRL) ) != null;
					if( FindGet != null )
					{
						ChangeRoom = 2;
						GetStarGirlRoom.GetGirl = FindGet.Girl;
						GetStarGirlRoom.IsNew = FindGet.IsNew;
						if( FindEffect )
						{
					        GetStarGirlRoom.NextRoom = 9;
						    GachaCinemaRoom.IsEventGacha = true;
						    GachaCinemaRoom.NextRoom = Gacha.ROOM.EVENT_RESULT;
						    GachaCinemaRoom.GetResult = mGetList.ToArray();
						}
						else
						{
					        GetStarGirlRoom.NextRoom = 8;
						}
					}
					else if( FindEffect )
					{
				        ChangeRoom = 9;
					    GachaCinemaRoom.IsEventGacha = true;
					    GachaCinemaRoom.NextRoom = Gacha.ROOM.EVENT_RESULT;
					    GachaCinemaRoom.GetResult = mGetList.ToArray();
					}
					else
					{
				        ChangeRoom = 8;
					}
				}
				else
				{
					ChangeRoom = 8;
				}
				// Set on every path so the result room always returns here with the drawn prizes.
				GachaResultEvent.NextRoom = Gacha.ROOM.EVENT_TOP;
				GachaResultEvent.GetResult = mGetList;
				break;
			case STATE.TO_FACTORY:
				IsActive = false;
				// The next scene comes from the holder checker.
				ChangeScene = mUIHolderCheck.mNextScene;
				break;
			case STATE.TO_SHOP:
			    IsActive = false;
			    ChangeScene = "StarBadgeShop";
			    break;
			}
		}
		
		// Drawing runs even when inactive, as long as the object is active, so the screen stays
		// visible during transitions.
		if( gameObject.activeSelf )
		{
			Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
			
			mAe[(int)AE.TOP].Disp();
			
			if( mPrizeList != null )
				mPrizeList.Disp();
		}
	}
	
	/// <summary>
	/// The prize lists and the mAe array are prepared before the tab request. The atlas and
	/// animation load only inside the GetGacha callback, and mAe[TOP] is filled when its loader
	/// callback fires.
	/// </summary>
	public override void ResourceLoad()
	{
		for( int i=0; i<mTabs.Length; i++ )
		{
			mTabs[i].PrizeListBase = new List<CommonListEvent.EventPrize>();
		}
		mBunnerManager = BannerTextureManager.Instance;
		
		mAe = new Garrimex.AePlayer[(int)AE.MAX];
		
		// Called with an empty callback.
		SystemEvent.HoldingCheck( (bool check)=>{} );
		
		// GetGacha replaces mTabs with a new array, so the lists created above are discarded.
		// GetPrizeList creates a fresh list for a tab when it is needed.
		GetGacha( ()=>{
		
			Loader.Atlas.CreateAsync( "Atlas/GachaCommon", (Garrimex.Atlas atlas)=> mAtlas = atlas, true, true  );
			Loader.AePlayer.CreateAsync( "Ae/GachaMain_Event", "Atlas/GachaCommon", (Garrimex.AePlayer ap)=> mAe[(int)AE.TOP] = ap );
			
			mGachaCinema.GachaCinemaLoad();
		});
	}
	
	/// <summary>
	/// Releases animations, the atlas and the prize list, and empties the per-tab lists. Each
	/// member is set to null so a second call skips it.
	/// </summary>
	public override void ResourceDelete()
	{
		if( mAe != null )
		{
			for( int i=0; i<mAe.Length; i++ )
			{
				if( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		
		if( mAtlas != null )
		{
			mAtlas.Delete();
			mAtlas = null;
		}
		if( mPrizeList != null )
		{
			mPrizeList.Destroy();
			mPrizeList = null;
		}
		for( int i=0; i<mTabs.Length; i++ )
		{
			if( mTabs[i].PrizeListBase != null )
			{
				mTabs[i].PrizeListBase.Clear();
				mTabs[i].PrizeListBase = null;
			}
		}
		mBunnerManager = null;
	}
	
	/// <summary>
	/// Requires mAe[TOP] and mAtlas to be loaded. If no tab is enabled, an error dialog is shown
	/// and its OK sends the player back with ChangeRoom 0.
	/// </summary>
	public override void DispStart()
	{
		mGetList = new List<CommonListEvent.EventPrize>();
		MainMenu.TEvParam( "ReturnButton", false, true, true );
		MainMenu.TEvParam( "GachaButton", true, true, true );
		
		bool EnableFlag = false;
		for( int i=0; i<mTabs.Length; i++ )
		{
			if( mTabs[i].Enable )
				EnableFlag = true;
		}
		
		if( EnableFlag )
		{
			for( int i=0; i<TAB_NUM; i++ )
			{
				// Every tab is first given the unselected frame and grey label. SetTab then
				// highlights the chosen one.
				mAe[(int)AE.TOP]["GachaName"+(i+1)].Color = new Garrimex.ColorEx( 0xB8B8B8 );
				mAe[(int)AE.TOP]["Tab"+(i+1)] = (Garrimex.AeLayer)mAtlas["GachaTab2"];
				
				if( mTabs[i].Enable )
				{
					mAe[(int)AE.TOP]["GachaName"+(i+1)].String = mTabs[i].Name;
					mAe[(int)AE.TOP]["Tab"+(i+1)].Visible = true;
				}
				else
				{
					mAe[(int)AE.TOP]["GachaName"+(i+1)].String = string.Empty;
					mAe[(int)AE.TOP]["Tab"+(i+1)].Visible = false;
				}
			}
			
			// Setting TabPos to -1 forces SetTab to run, and also makes it skip freeing assets
			// from a previous tab.
			int num = TabPos;
			TabPos = -1;
			SetTab( num );
			
			mAe[(int)AE.TOP].Play();
		}
		else
		{
			MessageBox.PlayDialogOK( OriginData.SysTexts["GACHA_ERROR_ID"],()=>{
					ChangeRoom = 0;
					IsActive = false;
				});
		}
		
		SetActive( true );
	}
	
	/// <summary>
	/// Hides the menu buttons and stops both animations. The prize list is stopped only if it was
	/// created.
	/// </summary>
	public override void DispEnd()
	{
		MainMenu.TEvParam( "ReturnButton", false, false, false );
		MainMenu.TEvParam( "GachaButton", true, false, true );
		mAe[(int)AE.TOP].Stop();
		if( mPrizeList != null )
			mPrizeList.Stop();
		SetActive( false );
	}
	
	/// <summary>
	/// ChangeRoom -1 means no room change has been requested.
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
	/// Only raises a flag; the state machine handles it on its next update.
	/// </summary>
	public override void ReturnEnd()
	{
		mTapReturn = true;
	}
	
	// プライベート =============================================
	
	private void SetTab( int _tab )
	{
		// Selecting the current tab does nothing; callers pass -1 through TabPos to force a
		// rebuild.
		if( TabPos == _tab ) return;
		
		// アイコンテクスチャ破棄
		string deletename = (TabPos == -1 ) ? string.Empty : mTabs[TabPos].ID;
		
		// Enabled tabs are given the selected or unselected frame. Disabled tabs keep the state
		// DispStart gave them.
		for( int i=0; i<TAB_NUM; i++ )
		{
			if( mTabs[i].Enable )
			{
				// ここでテクスチャを消しておかないと一瞬表示される模様
				mAe[(int)AE.TOP]["Tab"+(i+1)] = (Garrimex.AeLayer)((i==_tab)?mAtlas["GachaTab1"]:mAtlas["GachaTab2"]);
				
				mAe[(int)AE.TOP]["GachaName"+(i+1)].Color = (i==_tab)? Color.white : Color.gray;
			}
		}
		
		// The previous tab's banner and ticket-icon atlases are freed if they are loaded, then the
		// graphic and memory caches are cleared.
		if( !string.IsNullOrEmpty(deletename) )
		{
			string[] delList = new string[]{ mTabs[TabPos].Banner, OriginData.ItemToIconPath( mTabs[TabPos].Ticket ) };
			foreach( string s in delList )
			{
				Loader.Atlas e = Loader.Atlas.FindData( s );
				if( e != null && e.IsLoaded )
				{
					Loader.Atlas.Clear( s );
				}
			}
			
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
		}
		
		// ガチャのディレイを出さない様に
		BaseLoader.EnableGauge = false;
		
		// Shows remaining draws as Times/Max, for example "12/50".
		mAe[(int)AE.TOP]["ReminderText"].String = mTabs[_tab].Times+"/"+mTabs[_tab].Max;
		
		int ticketNum = 0;
		string ticketStr = "0";
		bool useStarBadge = false;
		if( mTabs[_tab].Ticket == "STARBADGE" )
		{
			// ticketNum is the smaller of the balance and Times. For example, 12 badges with Times
			// 5 gives 5. Item tabs do the same with the item count, so 40 tickets with Times 100
			// gives 40.
			ticketNum = ( UserData.Root.StarBatchBuy < mTabs[_tab].Times ) ? UserData.Root.StarBatchBuy : mTabs[_tab].Times;
			ticketStr = string.Format( OriginData.SysTexts["GACHA_TICKET"], UserData.Root.StarBatchBuy );
			useStarBadge = true;
		}
		else
		{
			// チケットをアイテムからチェック
			ticketNum = ( UserData.Items[mTabs[_tab].Ticket].Count < mTabs[_tab].Times ) ? UserData.Items[mTabs[_tab].Ticket].Count : mTabs[_tab].Times;
			ticketStr = string.Format( OriginData.SysTexts["GACHA_TICKET"], UserData.Items[mTabs[_tab].Ticket].DispCount );
		}
		
		// チケットがないボタン
		if( !mTabs[_tab].EventJoined )
		{
			// イベントに参加していない場合はガチャできない
			ticketNum = 0;
		}
		
		mAe[(int)AE.TOP]["Ticket"].String = ticketStr;
		
		// For item tickets, button 2 offers min(ticketNum, 10) and appears only when ticketNum >
		// 1. Button 3 offers min(ticketNum, 50) and appears only when ticketNum > 10. For example,
		// ticketNum 25 gives 1, 10 and 25. With ticketNum 0, only the greyed single button is
		// shown.
		if( !useStarBadge )
		{
			mAe[(int)AE.TOP]["GachaBtnFont1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], BUY_COUNT1 );
			mAe[(int)AE.TOP]["GachaNum1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], BUY_COUNT1 );
			mAe[(int)AE.TOP]["GachaBtnG1"].Visible = ( ticketNum < BUY_COUNT1 );
			
			mMultiNum10 = ( ticketNum < BUY_COUNT10 ) ? ticketNum : BUY_COUNT10;
			mAe[(int)AE.TOP]["GachaBtnFont2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], mMultiNum10 );
			mAe[(int)AE.TOP]["GachaNum2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], mMultiNum10 );
			mAe[(int)AE.TOP]["GachaBtnG2"].Visible = false;
			mAe[(int)AE.TOP]["BtnObi2"].Visible = ( BUY_COUNT1 < ticketNum );
			mAe[(int)AE.TOP]["GachaNum2"].Visible = ( BUY_COUNT1 < ticketNum );
			mAe[(int)AE.TOP]["GachaBtnFont2"].Visible = ( BUY_COUNT1 < ticketNum );
			mAe[(int)AE.TOP]["GachaBtn2"].Visible = ( BUY_COUNT1 < ticketNum );
			
			mMultiNum50 = ( ticketNum < BUY_COUNT50 ) ? ticketNum : BUY_COUNT50;
			mAe[(int)AE.TOP]["GachaBtnFont3"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], mMultiNum50 );
			mAe[(int)AE.TOP]["GachaNum3"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], mMultiNum50 );
			mAe[(int)AE.TOP]["GachaBtnG3"].Visible = false;
			mAe[(int)AE.TOP]["BtnObi3"].Visible = ( BUY_COUNT10 < ticketNum );
			mAe[(int)AE.TOP]["GachaNum3"].Visible = ( BUY_COUNT10 < ticketNum );
			mAe[(int)AE.TOP]["GachaBtnFont3"].Visible = ( BUY_COUNT10 < ticketNum );
			mAe[(int)AE.TOP]["GachaBtn3"].Visible = ( BUY_COUNT10 < ticketNum );
			
			mAe[(int)AE.TOP]["MyTicketIcon"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon1"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon2"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon3"].Visible = false;
			// The icon atlas loads asynchronously, and the closure captures ticketNum. StarIcon2
			// and StarIcon3 receive the icon only when their buttons are shown.
			Loader.Atlas.CreateAsync( OriginData.ItemToIconPath( mTabs[_tab].Ticket ), (Garrimex.Atlas icon)=>{
				mAe[(int)AE.TOP]["MyTicketIcon"] = (Garrimex.AeLayer)(icon[0]);
				
				mAe[(int)AE.TOP]["StarIcon1"] = (Garrimex.AeLayer)(icon[0]);
				if( BUY_COUNT1 < ticketNum ) mAe[(int)AE.TOP]["StarIcon2"] = (Garrimex.AeLayer)(icon[0]);
				if( BUY_COUNT10 < ticketNum ) mAe[(int)AE.TOP]["StarIcon3"] = (Garrimex.AeLayer)(icon[0]);
			}, true, true  );
		}
		else
		{
			// For star badges the counts are fixed at 1, 10 and 30. Each button is greyed when
			// Times is below its count. For example, Times 12 leaves 1 and 10 active and greys out
			// 30.
			mAe[(int)AE.TOP]["GachaBtnFont1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], BUY_COUNT1 );
			mAe[(int)AE.TOP]["GachaNum1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], BUY_COUNT1 );
			mAe[(int)AE.TOP]["GachaBtnG1"].Visible = ( mTabs[_tab].Times < BUY_COUNT1 );
			mAe[(int)AE.TOP]["GachaBtn1"].Visible = ( mTabs[_tab].Times >= BUY_COUNT1 );
			
			mMultiNum10 = BUY_COUNT10;
			mAe[(int)AE.TOP]["GachaBtnFont2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], BUY_COUNT10 );
			mAe[(int)AE.TOP]["GachaNum2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], BUY_COUNT10 );
			mAe[(int)AE.TOP]["GachaBtnG2"].Visible = ( mTabs[_tab].Times < BUY_COUNT10 );
			mAe[(int)AE.TOP]["BtnObi2"].Visible = true;
			mAe[(int)AE.TOP]["GachaNum2"].Visible = true;
			mAe[(int)AE.TOP]["GachaBtnFont2"].Visible = true;
			mAe[(int)AE.TOP]["GachaBtn2"].Visible = ( mTabs[_tab].Times >= BUY_COUNT10 );
			
			mMultiNum50 = BUY_COUNT30;
			mAe[(int)AE.TOP]["GachaBtnFont3"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], BUY_COUNT30 );
			mAe[(int)AE.TOP]["GachaNum3"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], BUY_COUNT30 );
			mAe[(int)AE.TOP]["GachaBtnG3"].Visible = ( mTabs[_tab].Times < BUY_COUNT30 );
			mAe[(int)AE.TOP]["BtnObi3"].Visible = true;
			mAe[(int)AE.TOP]["GachaNum3"].Visible = true;
			mAe[(int)AE.TOP]["GachaBtnFont3"].Visible = true;
			mAe[(int)AE.TOP]["GachaBtn3"].Visible = ( mTabs[_tab].Times >= BUY_COUNT30 );
			
			mAe[(int)AE.TOP]["MyTicketIcon"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon1"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon2"].Visible = false;
			mAe[(int)AE.TOP]["StarIcon3"].Visible = false;
			Loader.Atlas.CreateAsync( OriginData.ItemToIconPath( mTabs[_tab].Ticket ), (Garrimex.Atlas icon)=>{
				mAe[(int)AE.TOP]["MyTicketIcon"] = (Garrimex.AeLayer)(icon[0]);
				
				mAe[(int)AE.TOP]["StarIcon1"] = (Garrimex.AeLayer)(icon[0]);
				mAe[(int)AE.TOP]["StarIcon2"] = (Garrimex.AeLayer)(icon[0]);
				mAe[(int)AE.TOP]["StarIcon3"] = (Garrimex.AeLayer)(icon[0]);
			}, true, true  );

		}
		
		// ヘルプボタン
		if( mTabs[_tab].URL != "NONE" )
		{
			// A URL of exactly "NONE" hides the help button.
			mAe[(int)AE.TOP]["HelpBtn"].Visible = true;
		}
		else
		{
			mAe[(int)AE.TOP]["HelpBtn"].Visible = false;
		}
		
		// The event button appears only while an event is being held whose box gacha id matches
		// this tab. The box info button requires that the player has joined the event.
		mAe[(int)AE.TOP]["ResetBtn"].Visible = mTabs[_tab].ResetEnable;
		mAe[(int)AE.TOP]["EventTopBtn"].Visible = SystemEvent.Holding && OriginData.SystemEvents[SystemEvent.Prefix].BoxGacha == mTabs[_tab].ID;
		mAe[(int)AE.TOP]["BoxInfoBtn"].Visible = mTabs[_tab].EventJoined;
		
		// The banner is hidden and requested again, and BANNER_LOAD blocks input until it arrives.
		mAe[(int)AE.TOP]["MainProduct"].Visible = false;
		mBunnerManager.LoadAsync( mTabs[_tab].Banner );
		mState = STATE.BANNER_LOAD;
		
		// 教えてボタン
		mAe[(int)AE.TOP]["GachaBtn"].Visible = mTabs[_tab].ID.Contains("BOX_Z");
		
		// TabPos is updated last because the freeing step above reads the previous tab through it.
		TabPos = _tab;
	}
	
	/// <summary>
	/// Queues the request that lists the valid boxes. The callback rebuilds all four tabs from the
	/// TAB1–TAB4 data, then calls _cb.
	/// </summary>
	private void GetGacha( System.Action _cb = null )
	{
		BaseAPI.AddQueue( ()=>WebAPI.Event_gatcha_box.get_valid_id( ()=>{
			
			mTabs = new Tab[TAB_NUM];
			
			JsonData[] tabdata = new JsonData[TAB_NUM];
			
			tabdata[0] = BaseAPI.getData( BaseAPI.DATA.TAB1 );
			tabdata[1] = BaseAPI.getData( BaseAPI.DATA.TAB2 );
			tabdata[2] = BaseAPI.getData( BaseAPI.DATA.TAB3 );
			tabdata[3] = BaseAPI.getData( BaseAPI.DATA.TAB4 );
			
			for( int i=0; i<TAB_NUM; i++ )
			{
				if( tabdata[i] != null )
				{
					mTabs[i].ID = BaseAPI.getString( tabdata[i], BaseAPI.DATA.ID );
					// A tab is enabled only if its id is neither empty nor "NONE". Disabled tabs
					// skip the rest of the parsing.
					if( mTabs[i].ID != "NONE" && !string.IsNullOrEmpty( mTabs[i].ID ) )
					{
						mTabs[i].Enable = true;
					}
					else
					{
						mTabs[i].Enable = false;
						continue;
					}
					mTabs[i].Name = BaseAPI.getString( tabdata[i], BaseAPI.DATA.NAME );
					string limit = BaseAPI.getString( tabdata[i], BaseAPI.DATA.LIMIT );
					// An empty limit leaves LimitDisp false and the date at its default.
					if( !string.IsNullOrEmpty( limit ) )
					{
						mTabs[i].LimitDisp = true;
						mTabs[i].Limit = Dalrenex.Utility.ToDateTime( limit );
					}
					else
					{
						mTabs[i].LimitDisp = false;
						mTabs[i].Limit = new DateTime();
					}
					mTabs[i].Banner = BaseAPI.getString( tabdata[i], BaseAPI.DATA.BANNER );
					mTabs[i].EventID = BaseAPI.getString( tabdata[i], BaseAPI.DATA.EVENT );
					mTabs[i].EventJoined = BaseAPI.getInt( tabdata[i], BaseAPI.DATA.JOIN ) == 1;
					mTabs[i].Times = BaseAPI.getInt( tabdata[i], BaseAPI.DATA.TIMES );
					mTabs[i].Max = BaseAPI.getInt( tabdata[i], BaseAPI.DATA.MAX_NUM );
					mTabs[i].Ticket = BaseAPI.getString( tabdata[i], BaseAPI.DATA.TICKET );
					mTabs[i].ResetEnable = BaseAPI.getInt( tabdata[i], BaseAPI.DATA.RESET ) == 1;
					mTabs[i].URL = BaseAPI.getString( tabdata[i], BaseAPI.DATA.URL );
					
					mTabs[i].IsEffectPrize = new Dictionary<string, bool>();
					
					// Records each prize's effect flag by id. A duplicate id makes Dictionary.Add
					// throw ArgumentException.
					int prize_num = BaseAPI.getInt( tabdata[i], BaseAPI.DATA.PRIZE_NUM );
					JsonData prizedata = BaseAPI.getData( tabdata[i], BaseAPI.DATA.PRIZE );
					for( int j=0; j<prize_num; j++ )
					{
						string id = BaseAPI.getString( prizedata, j, BaseAPI.DATA.ID );
						bool effect = BaseAPI.getInt( prizedata, j, BaseAPI.DATA.EFFECT ) == 1;
						mTabs[i].IsEffectPrize.Add( id, effect );
					}
					
					// チケットがない場合は非表示にする
					if( !PathUtils.CheckExistAsset(1,OriginData.ItemToIconPath( mTabs[i].Ticket )) )
					{
						// A tab whose ticket icon asset is missing is disabled even though it was
						// parsed.
						mTabs[i].Enable = false;
					}
				}
				else
				{
					mTabs[i].Enable = false;
				}
			}
			
			// If the remembered tab is disabled, the first enabled one is chosen. If none is
			// enabled, TabPos is left unchanged and DispStart shows the error dialog.
			if( !mTabs[TabPos].Enable )
			{
				for( int i=0; i<TAB_NUM; i++ )
				{
					if( mTabs[i].Enable )
					{
						TabPos = i;
						break;
					}
				}
			}
			
			if( _cb != null ) _cb();
		}));
	}
	
	/// <summary>
	/// Calls play directly rather than through AddQueue. The callback first updates the item or
	/// star-badge balance according to PAY_TYPE, then applies each result in order, then calls cb.
	/// </summary>
	private void EvTicketGacha( int times, Action cb )
	{
		WebAPI.Event_gatcha_box.play( mTabs[TabPos].ID, times, ()=>{
			
			if( BaseAPI.getString(BaseAPI.DATA.PAY_TYPE) == "ITEM" )
				UserData.Items.SetServerData( BaseAPI.getData(BaseAPI.DATA.TICKET) );
			else if( BaseAPI.getString(BaseAPI.DATA.PAY_TYPE) == "STARBADGE" )
				UserData.Root.SetServerData_StarBatch( BaseAPI.getData(BaseAPI.DATA.TICKET) );
			
			JsonData result = BaseAPI.getData( BaseAPI.DATA.GT_RESULT );
			for( int i=0; i<result.Count; i++ )
			{
				ReceiveReward( BaseAPI.getString(result,i,BaseAPI.DATA.ENUM_ID), BaseAPI.getInt(result,i,BaseAPI.DATA.TYPE), BaseAPI.getData(result,i,BaseAPI.DATA.REWARD) );
			}
			
			if( cb != null ) cb();
				
		});
	}
	
	/// <summary>
	/// Queues the prize-list request and rebuilds the tab's PrizeListBase from the response rows.
	/// </summary>
	private void GetPrizeList( int _tabNum, System.Action _cb = null )
	{
		BaseAPI.AddQueue( ()=>WebAPI.Event_gatcha_box.get_prize_list( mTabs[_tabNum].ID, ()=>{
			
	        mTabs[_tabNum].PrizeListBase = new List<CommonListEvent.EventPrize>();
			mTabs[_tabNum].PrizeListBase.Clear();
			
			for( int i=0; i<BaseAPI.Length; i++ )
			{
				string enum_id = BaseAPI.getString(i,BaseAPI.DATA.ENUM_ID);
				REWORD type = (REWORD)BaseAPI.getInt(i,BaseAPI.DATA.TYPE);
			    int count = BaseAPI.getInt(i,BaseAPI.DATA.COUNT);
                int max = BaseAPI.getInt(i,BaseAPI.DATA.MAX);
			    int level = BaseAPI.getInt(i,BaseAPI.DATA.LV);
				// Every entry is built with a DUID of -1 and both flags false, plus the count, max
				// and level read from the row.
				mTabs[_tabNum].PrizeListBase.Add( new CommonListEvent.EventPrize(type,enum_id,-1,false,false,count,max,level) );
			}
			
			if( _cb != null ) _cb();
			
		}));
	}
	
	/// <summary>
	/// Queues the box reset and calls _cb when it completes; callers refresh the tab data
	/// afterwards.
	/// </summary>
	private void ResetPrizeList( int _tabNum, System.Action _cb = null )
	{
		BaseAPI.AddQueue( ()=>WebAPI.Event_gatcha_box.reset( mTabs[_tabNum].ID, ()=>{
			
			if( _cb != null ) _cb();
			
		}));
	}
	
	/// <summary>
	/// Applies one drawn reward to the user data and appends it to mGetList with its effect flag.
	/// The "new" flag is read before storing; a book entry is new when bit 2 is clear, so Flag 1
	/// counts as new and Flag 3 does not. Types not listed add nothing to the list.
	/// </summary>
	private void ReceiveReward( string enum_id, int type, JsonData reward )
	{
		bool effect = mTabs[TabPos].IsEffectPrize[enum_id];
		
		switch( (REWORD)type )
		{
		case REWORD.REWARD_GIRL:
			HoldGirl girl = new HoldGirl();
			girl.SetServerData( reward[0] );
			bool isNew = (UserData.ULog.GirlsBook[girl.GID].Flag & 2) == 0;
			UserData.Girls.Set( girl );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, girl.GID, girl.DUID, isNew, effect ) );
			break;
		case REWORD.REWARD_ITEM:
			string item = BaseAPI.getString( reward, BaseAPI.DATA.TYPE );
			// For items, "new" means the item had not been obtained before the server data is
			// applied.
			bool getI = UserData.Items[item].Get;
			UserData.Items.SetServerData( reward );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, item, -1, !getI, effect ) );
			break;
		case REWORD.REWARD_GGEAR:
			HoldRobot robot = new HoldRobot();
			robot.SetServerData( reward[0] );
			bool isNewRo = (UserData.ULog.RobotsBook[robot.RID].Flag & 2) == 0;
			UserData.Robots.Set( robot );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, robot.RID, robot.DUID, isNewRo, effect ) );
			break;
		case REWORD.REWARD_MATERIAL:
			HoldMaterial material = new HoldMaterial();
			material.SetServerData( reward );
			bool isNewMa = (UserData.ULog.MaterialsBook[material.MID].Flag & 2) == 0;
			UserData.Materials.Set( material );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, material.MID, material.DUID, isNewMa, effect ) );
			break;
		case REWORD.REWARD_FOOD:
			string foodID = BaseAPI.getString( reward, BaseAPI.DATA.TYPE );
			bool isNewF = (UserData.ULog.FoodsBook[foodID].Flag & 2) == 0;
			UserData.Foods.SetServerData( reward );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, foodID, -1, isNewF, effect ) );
			break;
		case REWORD.REWARD_WEAPON:
			HoldArms ar = new HoldArms();
			ar.SetServerData( reward[0] );
			bool isNewAr = (UserData.ULog.ArmsBook[ar.AID].Flag & 2) == 0;
			UserData.Arms.Set( ar );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, ar.AID, ar.DUID, isNewAr, effect ) );
			break;
		case REWORD.REWARD_SPECIAL:
			// Special rewards are applied by a shared utility and recorded under the enum id.
			Dalrenex.Utility.SetRewardData( reward );
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, enum_id, -1, false, effect ) );
			break;
		case REWORD.REWARD_STAR:
		case REWORD.REWARD_CREDIT:
		case REWORD.REWARD_RESOURCE:
			// Star, credit and resource rewards are dispatched through a table keyed by reward
			// type.
			Dalrenex.Utility.SetServerData[(REWORD)type](reward);
			mGetList.Add( new CommonListEvent.EventPrize( (REWORD)type, enum_id, -1, false, effect ) );
			break;
		}
	}
}
