/*
 * Runs a gacha screen with up to four tabs. ResourceLoad starts async loads of the atlas and
 * animation player, and queues a server request that fills mTabs from JSON; each tab holds up to
 * four buttons. DispStart builds the tab strip and calls SetTab, which lays out the chosen tab's
 * labels, icons and prices and starts a banner load. UpdateMain then runs a state machine: it
 * waits for the banner (LOAD), reads taps (IDLE), checks holdings and balances (CHECK), and leaves
 * for the cinema, result, factory or shop. StarBadgeGacha's lottery callback fills mGetList and
 * mResultText, which TO_CINEMA hands to the next rooms through static fields.
 */
#define SG_TRACK_ON

using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using Dalrenex;

public class GachaTopGG : BaseRoom
{
	/// <summary>
	/// Indexes mAe; MAX sizes the player array in ResourceLoad, so TOP is the only player.
	/// </summary>
	private enum AE
	{
		TOP = 0,
		MAX
	}

	/// <summary>
	/// Values come straight from server integers cast in GetGachaData and in the lottery response.
	/// STAR is checked against StarBatchSum, STAR_BUY against StarBatchBuy, and ITEM against
	/// tickets in UserData.Items.
	/// </summary>
	public enum BUTTON_TYPE : int
	{
		//目玉
		STAR = 0,
		STAR_BUY,
		//アイテム
		ITEM,

		Length,
	}

	/// <summary>
	/// Server values 0 to 2 map to FREE, DISCOUNT and NORMAL; GetGachaData turns any other value
	/// into NORMAL. A disabled tab keeps the struct default of 0, which is FREE.
	/// </summary>
	public enum DISCOUNT_TYPE : int
	{
		NONE = -1,
		FREE = 0,
		DISCOUNT,
		NORMAL,

		Length,
	}

	/// <summary>
	/// One entry per tab slot, filled in GetGachaData. When Enable is false the remaining fields
	/// are left at their defaults and Button stays null.
	/// </summary>
	public struct Tab
	{
		public bool Enable;
		public string ID;
		public string Name;//名前
		/// <summary>
		/// Read only when LimitDisp is true; SetTab subtracts mServerTime from it.
		/// </summary>
		public DateTime Limit;//期間
		public bool LimitDisp;//期間
		public string Banner;//メインピック
		public DISCOUNT_TYPE DiscountType;//一回目限定フラグ
		/// <summary>
		/// Replaces button 0's Price in CheckStarBadge unless DiscountType is NORMAL.
		/// </summary>
		public int DicountPrice;
		/// <summary>
		/// Sized TAB_NUM. Index j matches layers Btn(j+1) and is the index sent to the lottery
		/// request.
		/// </summary>
		public Button[] Button;//ボタン
	}

	/// <summary>
	/// Enable is false when the JSON entry is missing, when ENABLE is not 1, or when an ITEM ticket
	/// ID is absent from OriginData.Items.List.
	/// </summary>
	public struct Button
	{
		public bool Enable;
		public BUTTON_TYPE Type;
		public string ID;
		public int Price;
		/// <summary>
		/// Draw count. It is shown on the button and sent as af_price in the tracking events.
		/// </summary>
		public int Num;
		public string Text;
		public bool BonusFlag;
	}

	/// <summary>
	/// Also bounds the buttons per tab in GetGachaData and SetTab.
	/// </summary>
	private const int TAB_NUM = 4;
	private const int BUTTON_NUM = 4;

	/// <summary>
	/// NONE parks the machine while a server request or dialog is pending; the callback then sets
	/// the next state.
	/// </summary>
	private enum STATE
	{
		NONE = 0,
		LOAD,
		IDLE,//入力待ち
		CHECK,
		WEBVIEW,
		HOLDERCHK,
		TO_CINEMA,
		TO_FACTORY,
		TO_SHOP,
	};

	[SerializeField]
	GachaCinemaRoom mGachaCinema;

	/// <summary>
	/// Static, so reopening the room restores the last tab. DispStart briefly sets it to -1 so
	/// SetTab redraws in full.
	/// </summary>
	public static int TabPos = 0;
	private STATE mState = STATE.NONE;
	/// <summary>
	/// Index 0 to 3 of the tapped Btn layer, read by the CHECK state.
	/// </summary>
	private int mTapButtonNum = 0;
	/// <summary>
	/// Recreated in DispStart, appended by ReceiveReward, and copied into arrays in TO_CINEMA.
	/// </summary>
	private List<CommonListEvent.EventPrize> mGetList = null;

	/// <summary>
	/// Non-null when UIHolderCheck.Check returns an object. CHECK then opens its message box and
	/// HOLDERCHK pumps it.
	/// </summary>
	private UIHolderCheck mUIHolderCheck = null;

	private Garrimex.Atlas mAtlas;
	private Tab[] mTabs;
	/// <summary>
	/// Set once when data loads, from SERVER_AT or else the local clock. Remaining times are
	/// measured from that moment.
	/// </summary>
	private DateTime mServerTime;
	private BannerTextureManager mBunnerManager;
	private string mResultText;

	protected override void Init()
	{

	}

	protected override void Quit()
	{

	}

	/// <summary>
	/// The state machine advances only while IsActive. Drawing depends only on the GameObject being
	/// active, so the screen keeps rendering after a transition clears IsActive.
	/// </summary>
	protected override void UpdateMain()
	{
		if (IsActive)
		{
			switch (mState)
			{
				case STATE.LOAD:
					{
						// Returns null until the banner requested in SetTab is ready. The state
						// stays LOAD and polls each frame, so taps are ignored until then.
						Garrimex.Atlas.Texture tex = mBunnerManager.GetAsync();

						if (tex != null) {
							Garrimex.AeLayer layer = mAe [(int)AE.TOP] ["MainProduct"];
							layer.Texture = tex;
							layer.Visible = true;

							mState = STATE.IDLE;
						}
					}
					break;
				case STATE.IDLE://入力待ち
					{
						// Buttons are tested in order and the first hit wins. The Visible test
						// keeps hidden, disabled buttons from starting a draw.
						if (mAe[(int)AE.TOP]["Btn1"].Visible && mAe[(int)AE.TOP]["Btn1"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							mTapButtonNum = 0;
							mState = STATE.CHECK;
						}
						else if (mAe[(int)AE.TOP]["Btn2"].Visible && mAe[(int)AE.TOP]["Btn2"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							mTapButtonNum = 1;
							mState = STATE.CHECK;
						}
						else if (mAe[(int)AE.TOP]["Btn3"].Visible && mAe[(int)AE.TOP]["Btn3"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							mTapButtonNum = 2;
							mState = STATE.CHECK;
						}
						else if (mAe[(int)AE.TOP]["Btn4"].Visible && mAe[(int)AE.TOP]["Btn4"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							mTapButtonNum = 3;
							mState = STATE.CHECK;
						}
						else if (mAe[(int)AE.TOP]["GachaDetailBtn"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							// The detail URL is the switched base plus the current tab ID. mState
							// stays IDLE while the view is open, and the close callback sets IDLE
							// again.
							string url = OriginData.Url.ServerSwitch("GACHA_GG");
							FullWebView.Open(url + mTabs [TabPos].ID
								, true
								, ()=> {
									mState = STATE.IDLE;
								}, "WebView");
						}
						else if (mAe[(int)AE.TOP]["ItemBuyBtn"].Tap)
						{
							TouchEffect.Se = "Se/sysse0002";
							mState = STATE.TO_SHOP;
						}
						else
						{
							// Only visible tabs respond. SetTab returns at once when the current
							// tab is tapped again.
							for (int i = 0; i < TAB_NUM; i++)
							{
								if (mAe[(int)AE.TOP]["Tab" + (i + 1)].Visible && mAe[(int)AE.TOP]["Tab" + (i + 1)].Tap)
								{
									TouchEffect.Se = "Se/sysse0002";
									SetTab(i);
									break;
								}
							}
						}
					}
					break;
				case STATE.CHECK:
					{
						// CheckStarBadge fills this with the cost of the tap, which the shortage
						// dialogs display.
						int neces = 0;

						// Runs each time CHECK is entered. Its callback leaves for the shop scene.
						mUIHolderCheck = UIHolderCheck.Check(true,false,false,true, () => {
							IsActive = false;
							ChangeScene = "StarBadgeShop";
						});

						// The tutorial ignores the holder check result and the balances, and
						// always draws with button 0.
						if( UserData.Root.IsTutorial )
						{
							mState = STATE.NONE;

							//チュートリアル
							StarBadgeGacha( 0, () =>
								{
									mState = STATE.TO_CINEMA;
								});
						}
						else if( mUIHolderCheck != null )
						{
							// The three dialog choices return to IDLE or go to the factory scene.
							mState = STATE.HOLDERCHK;

							mUIHolderCheck.OpenMsgBox(()=> {
								//行かない
								mState = STATE.IDLE;
							},()=> {
								//行く
								mState = STATE.TO_FACTORY;
							},()=> {
								//戻る
								mState = STATE.IDLE;
							});
						}
						else
						{
							//アイテム
							if (mTabs[TabPos].Button[mTapButtonNum].Type == BUTTON_TYPE.ITEM) {
							
								// Requires only a held ticket count above zero; Price is not
								// compared here.
								if (UserData.Items [mTabs [TabPos].Button [mTapButtonNum].ID].Count > 0) {
									mState = STATE.NONE;
									StarBadgeGacha(mTapButtonNum, ()=>
										{
											mState = STATE.TO_CINEMA;
										});
								} else {
									mState = STATE.NONE;
									// The dialog text takes the button's Price and the held
									// DispCount.
									MessageBox.PlayDialogOK(string.Format (
										OriginData.SysTexts ["SB_GACHA_ITEM_NONE"],
										mTabs [TabPos].Button [mTapButtonNum].Price,
										UserData.Items [mTabs [TabPos].Button [mTapButtonNum].ID].DispCount
									), () => {
										mState = STATE.IDLE;
									});
									MessageBox.LabelOk = OriginData.SysTexts ["DIALOG_ITEM_USE_NO"];
								}
								//目玉補充
							} else if (mTabs [TabPos].Button [mTapButtonNum].Type == BUTTON_TYPE.STAR_BUY) {

								// STAR_BUY compares against StarBatchBuy only.
								if (CheckStarBadge(mTapButtonNum, true, ref neces)) {

									mState = STATE.NONE;
									StarBadgeGacha (mTapButtonNum, () => {
										mState = STATE.TO_CINEMA;
									});
								} else {
									mState = STATE.NONE;
									// Yes leads to the shop scene, No returns to IDLE.
									MessageBox.PlayYesNo(string.Format (
										OriginData.SysTexts ["SB_GACHA_SB_BUY_NONE"],
										neces,
										UserData.Root.StarBatchBuy
									), () => {
										mState = STATE.TO_SHOP;
									}, () => {
										mState = STATE.IDLE;
									});
									MessageBox.LabelYes = OriginData.SysTexts ["SB_GACHA_SB_NONE_BUTTON_1"];
									MessageBox.LabelNo = OriginData.SysTexts ["SB_GACHA_SB_NONE_BUTTON_2"];
								}
								//目玉
							} else if (mTabs [TabPos].Button [mTapButtonNum].Type == BUTTON_TYPE.STAR) {
								// STAR compares against StarBatchSum.
								if (CheckStarBadge(mTapButtonNum, false, ref neces)) {

									mState = STATE.NONE;
									StarBadgeGacha (mTapButtonNum, () => {
										mState = STATE.TO_CINEMA;
									});
								} else {
									mState = STATE.NONE;
									MessageBox.PlayYesNo(string.Format (
										OriginData.SysTexts ["SB_GACHA_SB_NONE"],
										neces,
										UserData.Root.StarBatchSum
									), () => {
										mState = STATE.TO_SHOP;
									}, () => {
										mState = STATE.IDLE;
									});
									MessageBox.LabelYes = OriginData.SysTexts ["SB_GACHA_SB_NONE_BUTTON_1"];
									MessageBox.LabelNo = OriginData.SysTexts ["SB_GACHA_SB_NONE_BUTTON_2"];
								}
							} else {
								// Any other button type returns to IDLE without drawing.
								mState = STATE.IDLE;
							}
						}
					}
					break;
				case STATE.HOLDERCHK:
					{
						// Dialog callbacks set the next state; until then this pumps the box every
						// frame.
						mUIHolderCheck.Update ();
					}
					break;
				case STATE.WEBVIEW:
				break;
				case STATE.TO_CINEMA:
				{
					IsActive = false;
					
					// With GachaSkip off, the cinema room plays first and then hands over to the
					// result room. With it on, control goes straight to the result room. Both
					// routes tell the result room to come back to GG_TOP. ToArray copies the list,
					// so the reset in the next DispStart does not touch the handed-over arrays.
					if( !UserData.Option.GachaSkip ) {
						ChangeRoom = (int)Gacha.ROOM.GACHA_CINEMA;
						GachaCinemaRoom.GetResult = mGetList.ToArray();
						GachaCinemaRoom.NextRoom = Gacha.ROOM.GG_RESULT;
						
						GachaCinemaRoom.GetResult = mGetList.ToArray();
						GachaResultGG.NextRoom = Gacha.ROOM.GG_TOP;
						GachaResultGG.GetResult = mGetList.ToArray();
						GachaResultGG.ResultText = mResultText;
					}
					else
					{
						ChangeRoom = (int)Gacha.ROOM.GG_RESULT;
						GachaResultGG.NextRoom = Gacha.ROOM.GG_TOP;
						GachaResultGG.GetResult = mGetList.ToArray();
						GachaResultGG.ResultText = mResultText;
					}
				}
				break;
				case STATE.TO_FACTORY:
				{
					IsActive = false;
					ChangeScene = "Factory";
				}
				break;
				case STATE.TO_SHOP:
					{
						IsActive = false;
						ChangeScene = "StarBadgeShop";
					}
				break;
			}
		}

		// Drawn whenever the object is active, independent of the state machine.
		if (gameObject.activeSelf) {
			Garrimex.Graphic.SetLayer (Garrimex.Layer.MAIN);
			mAe [(int)AE.TOP].Disp ();
		}
	}

	/// <summary>
	/// The atlas and player are assigned in async callbacks, and mTabs arrives later from the
	/// queued request. DispStart dereferences mAtlas, mAe[TOP] and mTabs, so all three must be set
	/// before it runs.
	/// </summary>
	public override void ResourceLoad()
	{
		mAe = new Garrimex.AePlayer[(int)AE.MAX];

		Loader.Atlas.CreateAsync("Atlas/GachaCommon", (Garrimex.Atlas atlas) =>
		{
			mAtlas = atlas;
		});

		Loader.AePlayer.CreateAsync("Ae/GachaMain_StarBadge", "Atlas/GachaCommon", (Garrimex.AePlayer ap) =>
		{
			mAe[(int)AE.TOP] = ap;
		});

		mGachaCinema.GachaCinemaLoad();

		mBunnerManager = BannerTextureManager.Instance;

		//情報取得
		GetGachaData();
	}
	/// <summary>
	/// Deletes every created player and nulls the array, so a later ResourceLoad starts fresh.
	/// </summary>
	public override void ResourceDelete()
	{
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
		mBunnerManager = null;
	}

	/// <summary>
	/// Starts in IDLE; SetTab below switches to LOAD until the banner arrives. mGetList is renewed
	/// for each display.
	/// </summary>
	public override void DispStart()
	{
		mState = STATE.IDLE;

		mGetList = new List<CommonListEvent.EventPrize> ();

		MainMenu.TEvParam ("ReturnButton", false, true, true);
		MainMenu.TEvParam ("GachaButton", true, true, true);

		bool isEnable = false;

		// True when any tab is enabled.
		for( int i = 0; i < mTabs.Length; i++ ) {
			if (mTabs [i].Enable) {
				isEnable = true;
			}
		}
		if (isEnable) {

			for (int i = 0; i < mTabs.Length; i++) {
			
				// Every tab is first drawn in the unselected look. SetTab then highlights the
				// chosen one.
				mAe [(int)AE.TOP] ["GachaName" + (i + 1)].Color = new Garrimex.ColorEx (0xB8B8B8u);
				mAe [(int)AE.TOP] ["Tab" + (i + 1)] = (Garrimex.AeLayer)mAtlas ["GachaTab2"];

				if (mTabs [i].Enable) {
					mAe [(int)AE.TOP] ["GachaName" + (i + 1)].String = mTabs [i].Name;
					mAe [(int)AE.TOP] ["Tab" + (i + 1)].Visible = true;
				} else {
					mAe [(int)AE.TOP] ["GachaName" + (i + 1)].String = string.Empty;
					mAe [(int)AE.TOP] ["Tab" + (i + 1)].Visible = false;
				}
			}

			// When the stored tab is now disabled, it falls back to the first enabled one.
			// Example: TabPos 2 disabled, tabs 0 and 3 enabled gives TabPos 0.
			if (!mTabs [TabPos].Enable) {
				for (int i = 0; i < mTabs.Length; i++) {
					if (mTabs [i].Enable) {
						TabPos = i;
						break;
					}
				}
			}

			// Setting -1 gets SetTab past its equality early return. It also skips SetTab's unload
			// branch, since no previous tab is on screen.
			int page = TabPos;
			TabPos = -1;
			SetTab (page);

			mAe [(int)AE.TOP].Play ();
		} else {

			// With no enabled tab, an error dialog sends the player back to the gacha top room.
			MessageBox.PlayDialogOK (OriginData.SysTexts ["GACHA_ERROR_ID"], ()=> {
				ChangeRoom = (int)Gacha.ROOM.TOP;
				IsActive = false;
			});
		}
		SetActive (true);
	}

	public override void DispEnd()
	{
		MainMenu.TEvParam ("ReturnButton", false, false, false);
		MainMenu.TEvParam ("GachaButton", true, false, true);
		mAe [(int)AE.TOP].Stop ();
		SetActive (false);
	}

	public override void UpdateStart()
	{
		IsActive = true;
		ChangeRoom = (int)Gacha.ROOM.NONE;
	}

	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = (int)Gacha.ROOM.NONE;
	}

	/// <summary>
	/// Back navigation targets the gacha top room.
	/// </summary>
	public override void ReturnEnd()
	{
		IsActive = false;
		ChangeRoom = (int)Gacha.ROOM.TOP;
	}

	/// <summary>
	/// Redraws the whole tab and ends in LOAD, waiting for the banner. TabPos is updated last, so
	/// inside the body it still names the previous tab, whose icons are unloaded.
	/// </summary>
	private void SetTab(int _tab) {
		if (TabPos == _tab) {
			return;
		}

		Tab data = mTabs [_tab];

		// Only enabled tabs are restyled: selected gets GachaTab1 and white, the rest GachaTab2
		// and gray.
		for (int i = 0; i < mTabs.Length; i++) {
			if (mTabs [i].Enable) {
				mAe [(int)AE.TOP] ["Tab" + (i + 1)] = (Garrimex.AeLayer)(i == _tab ? mAtlas ["GachaTab1"] : mAtlas ["GachaTab2"]);
				mAe [(int)AE.TOP] ["GachaName" + (i + 1)].Color = (Garrimex.ColorEx)(i == _tab ? Color.white : Color.gray);
			}
		}

		// Unloads the previous tab's four button icon atlases that are loaded, then clears the
		// graphic and memory caches.
		if (TabPos != -1) {
			Tab rem = mTabs [TabPos];

			string[] keys = { 
				OriginData.ItemToIconPath(rem.Button[0].ID), 
				OriginData.ItemToIconPath(rem.Button[1].ID), 
				OriginData.ItemToIconPath(rem.Button[2].ID), 
				OriginData.ItemToIconPath(rem.Button[3].ID)
			};

			for (int i = 0; i < keys.Length; i++) {
				Loader.Atlas data2 = Loader.Atlas.FindData (keys [i]);
				if( data2 != null && data2.IsLoaded) {
					Loader.Atlas.Clear (keys [i]);
				}
			}



			Garrimex.Graphic.Clear ();
			Garrimex.Memory.Clear ();
		}

		BaseLoader.EnableGauge = false;

		if (mTabs [_tab].LimitDisp) {

			// Shows the largest nonzero unit. Days and Hours are components, not totals. Example:
			// 1 day 23 hours shows 1 day; 0 days 3 hours 50 minutes shows 3 hours; 45 minutes
			// shows 45 minutes.
			TimeSpan span = mTabs [_tab].Limit - mServerTime;

			if (span.Days > 0) {

				mAe [(int)AE.TOP] ["TimeLimit"].String = string.Format (OriginData.SysTexts ["GACHA_REMAININGTIME_DAY"], span.Days);

			} else if (span.Hours > 0) {

				mAe [(int)AE.TOP] ["TimeLimit"].String = string.Format (OriginData.SysTexts ["GACHA_REMAININGTIME_HOUR"], span.Hours);

			} else {

				mAe [(int)AE.TOP] ["TimeLimit"].String = string.Format (OriginData.SysTexts ["GACHA_REMAININGTIME_MINUTE"], span.Minutes);
			}
		} else {
			mAe [(int)AE.TOP] ["TimeLimit"].String = string.Empty;
		}

		// FREE and DISCOUNT both show button 0's item icon and DicountPrice. They differ in
		// LimitInfo versus LimitInfo2 and in the info text. Icon layers stay hidden until their
		// atlas callbacks replace them.
		if (mTabs [_tab].DiscountType == DISCOUNT_TYPE.FREE) 
		{
			mAe [(int)AE.TOP] ["LimitIcon"].Visible = false;
			Loader.Atlas.CreateAsync(OriginData.ItemToIconPath(data.Button[0].ID), (Garrimex.Atlas icon) =>
			{
				mAe[(int)AE.TOP]["LimitIcon"] = (Garrimex.AeLayer)icon[0];
			});

			mAe [(int)AE.TOP] ["LimitNum"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_PRICE"], data.DicountPrice);
			mAe [(int)AE.TOP] ["LimitNum"].Visible = true;
			mAe [(int)AE.TOP] ["LimitArrow"].Visible = true;

			mAe [(int)AE.TOP] ["LimitInfo"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfo2"].Visible = true;
			mAe [(int)AE.TOP] ["LimitInfoIcon"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfoText"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfoText"].String = string.Empty;
		} else if (mTabs [_tab].DiscountType == DISCOUNT_TYPE.DISCOUNT) {
			mAe [(int)AE.TOP] ["LimitIcon"].Visible = false;
			Loader.Atlas.CreateAsync(OriginData.ItemToIconPath(data.Button[0].ID), (Garrimex.Atlas icon) =>
			{
				mAe[(int)AE.TOP]["LimitIcon"] = (Garrimex.AeLayer)icon[0];
			});
			mAe [(int)AE.TOP] ["LimitNum"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_PRICE"], data.DicountPrice);
			mAe [(int)AE.TOP] ["LimitNum"].Visible = true;
			mAe [(int)AE.TOP] ["LimitArrow"].Visible = true;

			mAe [(int)AE.TOP] ["LimitInfo"].Visible = true;
			mAe [(int)AE.TOP] ["LimitInfo2"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfoIcon"].Visible = false;
			Loader.Atlas.CreateAsync(OriginData.ItemToIconPath(data.Button[0].ID), (Garrimex.Atlas icon) =>
			{
				mAe[(int)AE.TOP]["LimitInfoIcon"] = (Garrimex.AeLayer)icon[0];
			});
			
			mAe [(int)AE.TOP] ["LimitInfoText"].Visible = true;
			mAe [(int)AE.TOP] ["LimitInfoText"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_PRICE"], data.DicountPrice);
		} else {
			mAe [(int)AE.TOP] ["LimitIcon"].Visible = false;
			mAe [(int)AE.TOP] ["LimitNum"].Visible = false;
			mAe [(int)AE.TOP] ["LimitArrow"].Visible = false;

			mAe [(int)AE.TOP] ["LimitInfo"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfoIcon"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfoText"].Visible = false;
			mAe [(int)AE.TOP] ["LimitInfo2"].Visible = false;
		}

		// Uses TAB_NUM because each tab's Button array is sized by it.
		for( int i = 0; i < TAB_NUM; i++ )
		{
			//ボタン
			if (data.Button [i].Enable) {

				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "CostIcon"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "Icon"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnIcon"].Visible = false;

				// Icons load only when the asset exists; otherwise the icon layers stay hidden.
				// The copy in loop is needed because the for variable i is shared by every lambda
				// and would read 4 once the callbacks run.
				if (PathUtils.CheckExistAsset (Loader.Atlas.DATA_ASSET,OriginData.ItemToIconPath (data.Button [i].ID))) {
					int loop = i;
					Loader.Atlas.CreateAsync (OriginData.ItemToIconPath (data.Button [loop].ID), (Garrimex.Atlas icon) => {
						mAe [(int)AE.TOP] ["Btn" + ((loop + 1)) + "CostIcon"] = (Garrimex.AeLayer)icon [0];
						mAe [(int)AE.TOP] ["Btn" + ((loop + 1)) + "Icon"] = (Garrimex.AeLayer)icon [0];

						if (data.Button [loop].Type == BUTTON_TYPE.ITEM) {
							mAe [(int)AE.TOP] ["Btn" + ((loop + 1)) + "OwnIcon"] = (Garrimex.AeLayer)icon [0];
						}
					});
				}

				mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "Privilege"].String = data.Button [i].Text;
				mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "Bonus"].Visible = data.Button[i].BonusFlag;
				mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "CostNum"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_PRICE"], data.Button[i].Price);
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "CostObi"].Visible = true;

				mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "Font"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_NUM"], data.Button[i].Num);
				mAe [(int)AE.TOP] ["Btn" + ((i + 1))].Visible = true;

				if (data.Button [i].Type == BUTTON_TYPE.ITEM) {
					// ITEM buttons also show how many tickets are held.
					mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "OwnNum"].String = string.Format(OriginData.SysTexts["GACHA_TICKET"], UserData.Items[data.Button[i].ID].DispCount);
					mAe[(int)AE.TOP]["Btn" + ((i + 1)) + "OwnWin"].Visible = true;

				} else {
					mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnNum"].String = string.Empty;
					mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnWin"].Visible = false;
				}
			} else {

				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "CostIcon"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "Icon"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnIcon"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "Privilege"].String = string.Empty;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "CostNum"].String = string.Empty;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "CostObi"].Visible = false;

				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "Font"].String = string.Empty;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1))].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnNum"].String = string.Empty;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "OwnWin"].Visible = false;
				mAe [(int)AE.TOP] ["Btn" + ((i + 1)) + "Bonus"].Visible = false;
			}
		}

		// Hidden until the LOAD state assigns the loaded banner.
		mAe [(int)AE.TOP] ["MainProduct"].Visible = false;

		mBunnerManager.LoadAsync (data.Banner);

		mState = STATE.LOAD;
		TabPos = _tab;
	}

	/// <summary>
	/// Button 0 of a FREE or DISCOUNT tab costs DicountPrice; every other button costs its Price.
	/// Example: DISCOUNT, DicountPrice 5, Price 10, balance 7 gives _necessary 5 and returns true.
	/// With a balance of 3 it returns false and the dialog shows 5.
	/// </summary>
	private bool CheckStarBadge(int _button, bool _buy, ref int _necessary)
	{
		if (mTabs[TabPos].DiscountType != DISCOUNT_TYPE.NORMAL && _button == 0) {
			_necessary = mTabs [TabPos].DicountPrice;
		} else {
			_necessary = mTabs [TabPos].Button [_button].Price;
		}

		int own = _buy ? UserData.Root.StarBatchBuy : UserData.Root.StarBatchSum;
		return own >= _necessary;
	}

	// ガシャ情報データ取得
	private void GetGachaData()
	{
		// Runs asynchronously; mTabs stays null until the get_valid_id callback fires.
		BaseAPI.AddQueue(() =>
			{
				//ガシャ情報取得
				WebAPI.GT_Normal.get_valid_id(() =>
				{
					// タブごとの情報取得
					mTabs = new Tab[TAB_NUM];
					JsonData[] tabdata = new JsonData[TAB_NUM];
					tabdata[0] = BaseAPI.getData(BaseAPI.DATA.TAB1);
					tabdata[1] = BaseAPI.getData(BaseAPI.DATA.TAB2);
					tabdata[2] = BaseAPI.getData(BaseAPI.DATA.TAB3);
					tabdata[3] = BaseAPI.getData(BaseAPI.DATA.TAB4);

					for (int i = 0; i < TAB_NUM; i++) {
						// ガシャがあったら
						if (tabdata [i] != null) {
							//ガシャID
							mTabs[i].ID = BaseAPI.getString(tabdata[i], BaseAPI.DATA.ID);

							// An ID of "NONE" or an empty ID disables the tab and skips the rest
							// of its fields.
							if (mTabs [i].ID != "NONE" && !string.IsNullOrEmpty(mTabs [i].ID)) {
								mTabs [i].Enable = true;
							} else {
								mTabs [i].Enable = false;
								continue;
							}
							//ガシャ名
							mTabs[i].Name = BaseAPI.getString(tabdata[i], BaseAPI.DATA.NAME);
							//期間
							string release = BaseAPI.getString (tabdata [i], BaseAPI.DATA.LIMIT);
							// An empty LIMIT hides the remaining-time text.
							if (!string.IsNullOrEmpty (release)) {

								mTabs [i].LimitDisp = true;
								mTabs [i].Limit = Dalrenex.Utility.ToDateTime(release);
							} else {
								mTabs [i].LimitDisp = false;
								mTabs [i].Limit = new DateTime ();
							}
							//ガシャ画像
							mTabs[i].Banner = BaseAPI.getString(tabdata[i], BaseAPI.DATA.BANNER);

							int discount = BaseAPI.getInt (tabdata [i], BaseAPI.DATA.DISCOUNT_TYPE);
							// Only 0 to 2 are accepted; for example 5 or -1 becomes NORMAL.
							if (0 <= discount && discount < (int)DISCOUNT_TYPE.Length) {
								mTabs [i].DiscountType = (DISCOUNT_TYPE)BaseAPI.getInt (tabdata [i], BaseAPI.DATA.DISCOUNT_TYPE);
							} else {
								mTabs [i].DiscountType = DISCOUNT_TYPE.NORMAL;
							}

							mTabs[i].DicountPrice = BaseAPI.getInt (tabdata [i], BaseAPI.DATA.DISCOUNT_PRICE);

							// ボタン
							mTabs[i].Button = new Button [TAB_NUM];
							JsonData[] button = new JsonData[TAB_NUM];
							button[0] = BaseAPI.getData(tabdata[i], BaseAPI.DATA.BUTTON1);
							button[1] = BaseAPI.getData(tabdata[i], BaseAPI.DATA.BUTTON2);
							button[2] = BaseAPI.getData(tabdata[i], BaseAPI.DATA.BUTTON3);
							button[3] = BaseAPI.getData(tabdata[i], BaseAPI.DATA.BUTTON4);
							for (int j = 0; j < TAB_NUM; j++) {
								if (button[j] != null) {
									// 有効
									mTabs[i].Button[j].Enable = BaseAPI.getInt(button[j], BaseAPI.DATA.ENABLE) == 1;
									// タイプ
									mTabs[i].Button[j].Type = (BUTTON_TYPE)BaseAPI.getInt(button[j], BaseAPI.DATA.TYPE);
									// ガシャチケットID・使用目玉数
									mTabs[i].Button[j].ID = BaseAPI.getString(button[j], BaseAPI.DATA.ID);
									// 値段
									mTabs[i].Button[j].Price = BaseAPI.getInt(button[j], BaseAPI.DATA.PRICE);
									// 回数
									mTabs[i].Button[j].Num = BaseAPI.getInt(button[j], BaseAPI.DATA.TIMES);
									// 特典テキスト
									mTabs[i].Button[j].Text = BaseAPI.getString(button[j], BaseAPI.DATA.TEXT);
									// ボーナスフラグ
									mTabs[i].Button[j].BonusFlag = BaseAPI.getInt(button[j], BaseAPI.DATA.BONUS_FLAG) == 1;

									// ガシャチケットIDがアイテムリストになかったら、ボタンを無効とする
									if (mTabs[i].Button[j].Type == BUTTON_TYPE.ITEM && !OriginData.Items.List.ContainsKey(mTabs[i].Button[j].ID)) {
										mTabs[i].Button[j].Enable = false;
									}
								} else {
									mTabs[i].Button[j].Enable = false;
								}
							}
						}else{
							mTabs [i].Enable = false;
						}
					}

					string server = BaseAPI.getString(BaseAPI.DATA.SERVER_AT);
					if (!string.IsNullOrEmpty(server)) {
						mServerTime = Utility.ToDateTime(server);
					} else {
						mServerTime = DateTime.Now;
					}
				}, null);
			});
	}

	// 目玉・目玉チケットガシャ
	private void StarBadgeGacha(int _button, Action _cb)
	{
		// Two spend events are pushed before the request, a general one and one tagged with the
		// tab ID. Both carry the draw count as af_price.
		TrackEvent.Open ("af_spent_credits");
		TrackEvent.Add ("af_content_id", "Gacha");
		string type = (mTabs[TabPos].Button[_button].Type == BUTTON_TYPE.STAR || mTabs[TabPos].Button[_button].Type == BUTTON_TYPE.STAR_BUY) ? "Badge" : "Ticket";
		TrackEvent.Add ("af_content_type", type);
		TrackEvent.Add ("af_price", mTabs[TabPos].Button[_button].Num.ToString());
		TrackEvent.Push ();

		TrackEvent.Open ("af_spent_credits");
		TrackEvent.Add ("af_content_id", "Gacha_"+mTabs[TabPos].ID);
		TrackEvent.Add ("af_content_type", type);
		TrackEvent.Add ("af_price", mTabs[TabPos].Button[_button].Num.ToString());
		TrackEvent.Push ();


		// Sends the tab ID and button index. The callback refreshes either the badge balance or
		// the item counts according to the returned TYPE, parses the rewards, stores the result
		// text, and then calls _cb. That callback moves mState from NONE to TO_CINEMA.
		BaseAPI.AddQueue(() =>
			{
				WebAPI.GT_Normal.lottery(mTabs[TabPos].ID, _button, () =>
					{
						BUTTON_TYPE type1 = (BUTTON_TYPE)BaseAPI.getInt(BaseAPI.DATA.TYPE);
						JsonData item = BaseAPI.getData(BaseAPI.DATA.ITEM);

						if (type1 == BUTTON_TYPE.STAR || type1 == BUTTON_TYPE.STAR_BUY) {
							UserData.Root.SetServerData_StarBatch (item);
						} else if (type1 == BUTTON_TYPE.ITEM) {
							UserData.Items.SetServerData (item);
						}

						// 専用ガシャ演出情報
						JsonData gt_list = BaseAPI.getData(BaseAPI.DATA.GT_RESULT);
						int gacha_num = BaseAPI.getInt(BaseAPI.DATA.TIMES);
						// The response's TIMES field sets how many GT_RESULT entries are read.
						for (int i = 0; i < gacha_num; i++) {
							ReceiveReward(BaseAPI.getInt(gt_list, i, BaseAPI.DATA.REWARD_TYPE), BaseAPI.getData(gt_list, i, BaseAPI.DATA.REWARD));
						}

						mResultText = BaseAPI.getString (BaseAPI.DATA.RESULT_TEXT);

						if (_cb != null) {
							_cb();
						};
					}, null);
				});

		//表示の更新
		MainMenu.CheckNotice (null);
	}

	/// <summary>
	/// Turns one reward entry into a held robot or weapon and appends it to mGetList; other types
	/// are ignored. newget is read from the book's FGET flag before the item is stored. Each prize
	/// is recorded with a count of 1.
	/// </summary>
	private void ReceiveReward(int type, JsonData reward)
	{
		switch ((REWORD)type)
		{
			case REWORD.REWARD_GGEAR:
				{
					HoldRobot work = new HoldRobot();
					work.SetServerData(reward);
					bool newget = (UserData.ULog.RobotsBook[work.RID].Flag & UserLog.FGET) == 0;
					UserData.Robots.Set(work);

					mGetList.Add( new CommonListEvent.EventPrize((REWORD)type, work.RID, work.DUID, newget, false, 0, 0, 1) );
				}
				break;
			case REWORD.REWARD_WEAPON:
				{
					HoldArms work = new HoldArms();
					work.SetServerData(reward);
					bool newget = (UserData.ULog.ArmsBook[work.AID].Flag & UserLog.FGET) == 0;
					UserData.Arms.Set(work);

					mGetList.Add( new CommonListEvent.EventPrize((REWORD)type, work.AID, work.DUID, newget, false, 0, 0, 1) );
				}

				break;
			default:
				break;
		}
	}
}
