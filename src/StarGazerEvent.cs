/*
 * Shows the current server event: ResourceLoad requests the side menu, the top animation and its
 * atlas, DispStart fills in item and banner data, and UpdateMain then moves a state machine from
 * BANNER_LOAD through SET to UPDATE, where taps start the entry script, leave for other scenes,
 * cycle difficulty or open web views. The shared state is the static data on SystemEvent, which
 * HoldingCheck and EntryCheck fill asynchronously and this room reads. DispStart indexes mAe[0]
 * directly, so the load started in ResourceLoad must have finished first. The chosen difficulty
 * stays in TempDifficulty until the sortie tap or UpdateEnd passes it to ChangeDifficulty.
 */
using UnityEngine;
using System;
using LitJson;

public class StarGazerEvent : BaseRoom
{
	public enum AEDATA
	{
		TOP,
		MAX,
	}

	public enum STATE
	{
		NONE,
		BANNER_LOAD,
		SET,
		UPDATE,
		SCRIPT_EVENT,
		WEBVIEW,
		END,
	}

	/// <summary>
	/// Zero-based difficulty shown in this room, copied from SystemEvent.Difficulty when the entry
	/// check returns; ChangeBtn taps only change this local value, so the server is told once on
	/// leaving rather than on every tap.
	/// </summary>
	private int TempDifficulty;
	private STATE State;
	private Garrimex.Atlas mAtlas;
	/// <summary>
	/// Gates the per-frame Disp call at the end of UpdateMain; it stays false until SET has filled
	/// the layers and is cleared while the start script plays.
	/// </summary>
	private bool mDisp;
	/// <summary>
	/// Scene that ReturnEnd sends the player back to.
	/// </summary>
	private string mNextSceneName;
	private BannerTextureManager mBannerManager;
	/// <summary>
	/// Suffixes appended to the event's area tag, indexed by TempDifficulty, so difficulty 2
	/// selects "_L3".
	/// </summary>
	private string[] mLevel = { "_L1", "_L2", "_L3", "_L4", "_L5" };

	protected override void Init() { }
	protected override void Quit() { }

	public override void ResourceLoad()
	{
		mDisp = false;
		
		// Coming back from SelectGirls, or having no recorded previous scene, makes CCC the return
		// target instead of the previous scene.
		if (Garrimex.SceneManager.OldSceneName != "SelectGirls")
			mNextSceneName = Garrimex.SceneManager.OldSceneName;
		else
			mNextSceneName = "CCC";

		if (mNextSceneName == null)
			mNextSceneName = "CCC";

		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		// One slot that every other method reads as mAe[0]; the load callback fills it once the
		// player is ready.
		mAe = new Garrimex.AePlayer[1];
		Loader.AePlayer.CreateAsync("Ae/StargazerTop",
			"Atlas/StargazerTop",
			delegate(Garrimex.AePlayer ae)
			{
				mAe[0] = ae;
			});
		Loader.Atlas.CreateAsync("Atlas/StargazerTop", 
			delegate(Garrimex.Atlas atlas)
			{
				mAtlas = atlas;
			});
		mBannerManager = BannerTextureManager.Instance;
	}

	/// <summary>
	/// Deletes the atlas, each non-null player and the banner manager, nulling each one so a second
	/// call skips them.
	/// </summary>
	public override void ResourceDelete()
	{
		if (mAtlas != null)
		{
			mAtlas.Delete();
			mAtlas = null;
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

		if (mBannerManager != null)
		{
			mBannerManager.Delete();
			mBannerManager = null;
		}
	}

	public override void DispStart()
	{
		IsActive = true;
		ChangeRoom = -1;

		// Playback starts here.
		mAe[0].Play();

		// Starting at BANNER_LOAD makes UpdateMain wait for the banner texture before any text or
		// buttons are filled in.
		State = STATE.BANNER_LOAD;
		MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);
		MainMenu.TEvParam("ReturnButton", true, true, true);

		// アイテムの画像をセット
		string id = SystemEvent.ItemID;
		// ItemID comes from HoldingCheck; the name and unit come from master data, and the count
		// comes from the user's own item data.
		mAe[0]["ItemName"].String = OriginData.Items[id].Name;
		mAe[0]["ItemNum"].String = UserData.Items[id].DispCount.ToString();
		mAe[0]["ItemUnit"].String = OriginData.SysTexts["SHOP_NUMBER_TEXT"];
		Loader.Atlas.CreateAsync(
			OriginData.ItemToIconPath(id),
			delegate(Garrimex.Atlas atlas)
			{
				// The icon is applied whenever its atlas arrives, independently of the state
				// machine.
				mAe[0]["ItemIcon"].Texture = atlas[0];
			});

		// バナー画像をダウンロード
		mBannerManager = new BannerTextureManager(
			"https://cdn.example/production/banner/",
			Garrimex.File.TempDataPath);
		// Starts downloading the banner named by HoldingCheck; the BANNER_LOAD state polls for the
		// result.
		mBannerManager.LoadAsync(SystemEvent.BigBanner);
		// The callback's result is ignored; only the server's difficulty is kept, and Join is set
		// inside EntryCheck itself.
		SystemEvent.EntryCheck((bool check) => {
			TempDifficulty = SystemEvent.Difficulty;
		});
	}

	public override void DispEnd()
	{
		SetActive(false);
		IsActive = false;
	}

	/// <summary>
	/// Called by the scene on ReturnButton; setting mUseLoader makes the scene's END step show the
	/// loader screen instead of a plain fade.
	/// </summary>
	public override void ReturnEnd()
	{
		SystemEvent.mUseLoader = true;
		ChangeScene = mNextSceneName;
		IsActive = false;
	}

	protected override void UpdateMain()
	{
		if (IsActive == false) return;

		switch (State)
		{
			case STATE.BANNER_LOAD:
				{
					// GetAsync returns null until the download is ready, so the state stays here
					// and is checked again each frame.
					Garrimex.Atlas.Texture tex = mBannerManager.GetAsync();
					if (tex != null)
					{
						Garrimex.AeLayer banner = mAe[0]["Banner"];
						banner.Texture = tex;
						banner.Visible = true;

						State = STATE.SET;
					}
				}
				break;

			case STATE.SET:
				{
					// Returning rather than breaking also skips the Disp call at the end for this
					// frame.
					if (BaseLoader.IsBusy || BaseAPI.IsBusy) return;
					mDisp = true;

					mAe[0]["EventFont"].String = OriginData.SysTexts["SYSTEM_EVENT_CONTENTS"];
					mAe[0]["Event"].String = SystemEvent.Text;

					// The period is shown in the largest whole unit: 90 minutes gives hor 1.5 and
					// day 0.0625, so the hour text shows 1; 3000 minutes gives day about 2.08, so
					// the day text shows 2; anything under 60 minutes keeps the minute text.
					float min = SystemEvent.HoldingTimeMinutes;
					float hor = min / 60f;
					float day = hor / 24f;
					string kikan = string.Format(OriginData.SysTexts["SYSTEM_EVENT_PERIOD_MIN"], (int)min);
					if (day >= 1f)
						kikan = string.Format(OriginData.SysTexts["SYSTEM_EVENT_PERIOD_DAY"], (int)day);
					else if (hor >= 1f)
						kikan = string.Format(OriginData.SysTexts["SYSTEM_EVENT_PERIOD_HOR"], (int)hor);
					mAe[0]["EventPeriod"].String = kikan;

					mAe[0]["DifficultyFont"].String = OriginData.SysTexts["SYSTEM_EVENT_DIFFICULTY"];
					// Text keys are one-based, so TempDifficulty 0 reads LV1.
					mAe[0]["Difficulty"].String = OriginData.SysTexts["SYSTEM_EVENT_DIFFICULTY_LV" + (TempDifficulty + 1)];
         
					// The start button set is shown only to players who have not joined; the
					// sortie, gacha and change buttons are shown only to those who have.
					mAe[0]["EventStartBtnFont"].Visible = !SystemEvent.Join;
					mAe[0]["EventStartBtnL"].Visible = !SystemEvent.Join;
					mAe[0]["EventStartBtnC"].Visible = !SystemEvent.Join;
					mAe[0]["EventStartBtnR"].Visible = !SystemEvent.Join;
					mAe[0]["EventStartBtn"].Visible = !SystemEvent.Join;
					mAe[0]["EventStartBtn"].Visible = !SystemEvent.Join;

					mAe[0]["EventSortieBtnFont"].Visible = SystemEvent.Join;
					mAe[0]["EventSortieBtnL"].Visible = SystemEvent.Join;
					mAe[0]["EventSortieBtnC"].Visible = SystemEvent.Join;
					mAe[0]["EventSortieBtnR"].Visible = SystemEvent.Join;
					mAe[0]["EventSortieBtn"].Visible = SystemEvent.Join;

					mAe[0]["EventGachaBtnFont"].Visible = SystemEvent.Join;
					mAe[0]["EventGachaBtnL"].Visible = SystemEvent.Join;
					mAe[0]["EventGachaBtnC"].Visible = SystemEvent.Join;
					mAe[0]["EventGachaBtnR"].Visible = SystemEvent.Join;
					mAe[0]["EventGachaBtn"].Visible = SystemEvent.Join;

					mAe[0]["ChangeBtnFont"].Texture = mAtlas[SystemEvent.Join ? "ChangeBtn2" : "ChangeBtn1"];
					mAe[0]["ChangeBtn"].Visible = SystemEvent.Join;
					State = STATE.UPDATE;
				}
				break;

			case STATE.UPDATE:
				{
					// At most one tap is handled per frame, the first match in this order.
					if (mAe[0]["EventStartBtn"].Tap && !SystemEvent.Join)
					{
						// キャラクター選抜・ブースター選抜なら、参加登録してスクリプトを再生
						State = STATE.NONE;
						SystemEvent.HoldingCheck((bool check) => {
							if (check) {
								mDisp = false;	// スクリプト中はBANNERが見えないように
								VoicePlayer.Stop(0f, 0);
								MainMenu.Enable = false;
								State = STATE.SCRIPT_EVENT;
								ScriptManager.ScriptSet("Script/SystemEventStart", 0, true);
							} else {
								ChangeScene = "CCC";
							}
						});
						SePlayer.Play("Se/sysse0002", 128, 1f);
					}
					else if (mAe[0]["EventSortieBtn"].Tap)
					{
						// チャレンジページへ
						SystemEvent.mUseLoader = true;
						ChangeScene = "Sortie";
						SePlayer.Play("Se/sysse0002", 128, 1f);
						
						// Sends the chosen difficulty before leaving; ChangeDifficulty does
						// nothing if the value is unchanged.
						SystemEvent.ChangeDifficulty(TempDifficulty);
						
						DataSystemEvent data = OriginData.SystemEvents[SystemEvent.Prefix];
						UniverseMap.ChallengeID = data.AreaTag + mLevel[TempDifficulty];
					}
					else if (mAe[0]["EventGachaBtn"].Tap)
					{
						SePlayer.Play("Se/sysse0002", 128, 1f);
						State = STATE.NONE;
						
						// Captured by the callback and set when any of the four tabs has an ID
						// other than "NONE".
						bool canJumpGacha = false;

						BaseAPI.AddQueue(() => //システム内でもガチャボックスのページを開けるように改修
						{
							WebAPI.Event_gatcha_box.get_valid_id(() => {
								JsonData[] datas = new JsonData[4];
								datas[0] = BaseAPI.getData(BaseAPI.DATA.TAB1);
								datas[1] = BaseAPI.getData(BaseAPI.DATA.TAB2);
								datas[2] = BaseAPI.getData(BaseAPI.DATA.TAB3);
								datas[3] = BaseAPI.getData(BaseAPI.DATA.TAB4);

								string[] adress_arrays =
								{
									BaseAPI.getString(datas[0], BaseAPI.DATA.ID),
									BaseAPI.getString(datas[1], BaseAPI.DATA.ID),
									BaseAPI.getString(datas[2], BaseAPI.DATA.ID),
									BaseAPI.getString(datas[3], BaseAPI.DATA.ID)
								};

								// A tab whose ID equals the event's BoxGacha sets the tab
								// position; if several match, the last one wins.
								for(int i = 0; i < 4 ; ++i)
								{
									if(adress_arrays[i] != "NONE")
									{
										canJumpGacha = true;
										if(OriginData.SystemEvents[SystemEvent.Prefix].BoxGacha == adress_arrays[i])
											GachaTopEv.TabPos = i;
									}
								}

							SystemEvent.mUseLoader = true;

							// Both branches go to Gacha and differ only in the room it opens.
							if (canJumpGacha) 
							{ // jump 
								ChangeScene = "Gacha";
								Gacha.NextRoom = Gacha.ROOM.EVENT_TOP;
							}
							else
							{ // nojump
								ChangeScene = "Gacha";
								Gacha.NextRoom = Gacha.ROOM.TOP;
							}
							});
						});
					}
					else if (mAe[0]["ChangeBtn"].Tap)
					{
						SePlayer.Play("Se/sysse0002", 128, 1f);
						// Wraps around: with DifficultyMax 3, taps cycle 0, 1, 2, 0.
						TempDifficulty++;
						if (TempDifficulty >= SystemEvent.DifficultyMax)
							TempDifficulty = 0;

						mAe[0]["Difficulty"].String = OriginData.SysTexts["SYSTEM_EVENT_DIFFICULTY_LV" + (TempDifficulty + 1)];
					}
					else if (mAe[0]["HelpBtn"].Tap)
					{
						State = STATE.WEBVIEW;
						SePlayer.Play("Se/sysse0002", 128, 1f);
						string url = OriginData.Url.ServerSwitch("EVENT_HELP");
						// WEBVIEW does nothing until the close callback returns the state to
						// UPDATE.
						FullWebView.Open(url, true, ()=> { State = STATE.UPDATE; }, "WebView");
					}
					else if (mAe[0]["Banner"].Tap)
					{
						State = STATE.WEBVIEW;
						SePlayer.Play("Se/sysse0002", 128, 1f);
						string url = OriginData.Url["SERVER"];
						// The banner link is the server base URL followed by the event's own path.
						url += OriginData.SystemEvents[SystemEvent.Prefix].Url;
						FullWebView.Open(url, true, ()=> { State = STATE.UPDATE; },"WebView");
					}
				}
				break;

			case STATE.SCRIPT_EVENT:
				{
					// After the script, the event is checked again before going on.
					if (ScriptManager.IsEnd)
					{
						State = STATE.NONE;
						SystemEvent.HoldingCheck((bool check) => {
							if (check) {
								// When selection is enabled, the player goes to SelectGirls with
								// FadeFlag set, so the scene's END step skips its own fade.
								// Otherwise the entry is registered with "NONE" and the state
								// returns to SET, which redraws the buttons for a joined player
								// and turns mDisp back on.
								if(SystemEvent.SelectGirls) {
									// 個別選抜画面に移動させる
									SystemEvent.mUseLoader = false;
									SystemEvent.FadeFlag = true;
									ChangeScene = "SelectGirls";
								} else {
									Garrimex.Fade.In(0.5f);
									MainMenu.Enable = true;
									BaseAPI.AddQueue(() => {
										WebAPI.System_event.entry(SystemEvent.Prefix, "NONE", () => {
											State = STATE.SET;
											SystemEvent.Join = true;
										});
									});
								}
							} else {
								ChangeScene = "CCC";
							}
						});
					}
				}
				break;

			case STATE.WEBVIEW:
				break;

			case STATE.END:
				break;
		}

		// Draws every frame while mDisp is true, including in WEBVIEW and NONE.
		if (mDisp)
			if (mAe[0] != null)
				mAe[0].Disp();
	}

	/// <summary>
	/// Called by the scene after the fade-in; clearing ChangeRoom and ChangeScene stops the MAIN
	/// step from acting on stale requests.
	/// </summary>
	public override void UpdateStart()
	{
		SetActive(true);
		IsActive = true;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	/// <summary>
	/// Each exit through the scene sends TempDifficulty, so a difficulty chosen without sortie
	/// still reaches the server.
	/// </summary>
	public override void UpdateEnd()
	{
		SetActive(false);
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;

		SystemEvent.ChangeDifficulty(TempDifficulty);
	}
}
