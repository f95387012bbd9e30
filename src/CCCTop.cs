/*
 * Runs the top room: it shows the chosen secretary girl with lip sync and a speech window, the
 * right-hand menu, a web-view information panel and, on request, the event banner list. It also
 * gathers a one-time activity log from server results and local flags. The base class calls the
 * hooks in this order: Init creates the web view once. ResourceLoad starts async asset loads and
 * queues the log API batch. DispStart wires the loaded players together and starts playback.
 * UpdateStart launches the log task. UpdateMain then handles input and draws each frame, and
 * ResourceDelete frees everything. The static display flags are shared with event scripts, which
 * can hide the girl or the information parts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Garrimex;
using LitJson;

public class CCCTop : BaseRoom {
	//==============================================================
	// 定数
	//==============================================================
	public static bool TopGirlDisp = true;		//!< 秘書艦の表示(主にイベント用)
	/// <summary>
	/// Besides event scripts, this class flips InformationDisp itself when the banner list opens or
	/// closes and when view mode hides or shows the right menu; the web view's visibility is kept
	/// in step by hand at each of those points.
	/// </summary>
	public static bool InformationDisp = true;	//!< インフォメーションの表示(主にイベント用)

	//==============================================================
	// 変数
	//==============================================================
	private STATUS mStatus;
	/// <summary>
	/// ViewMode is the mode actually applied, and ViewModeOn is the requested one; taps only change
	/// the request, and UpdateMain calls SetViewMode when the two differ.
	/// </summary>
	private bool ViewMode;
	private bool ViewModeOn;
	private string mGirls;
	/// <summary>
	/// Seconds left before the speech window plays "out", counted only after the voice on channel 0
	/// has stopped (mIsWinEnd true); EventAction resets it to 1.
	/// </summary>
	private float mWinEndCnt;
	private bool mIsWinEnd;

	private Atlas mAtlas;
	private ListEventBanner mEventBanner  = null;
	private GirlsLipSync mLip;						//!< リップシンク
	/// <summary>
	/// Gates the event button tap in UpdateMain and picks the button texture (EventFrame1 when
	/// true, EventFrame2 when false) in DispStart.
	/// </summary>
	public static bool EventCheck = false;
	private WebViewObjectEx m_WebViewInfo = null;

	/// <summary>
	/// Null until CCCLogStart finds something to report; it first runs CCCLogSetMessage and is then
	/// replaced by a task running CCCLogMain.
	/// </summary>
	private Task mCCCTask;
	private CCC_Log mCCCLog;
	/// <summary>
	/// Set only when the observe check result carries an id array; it adds a topic line with no
	/// items.
	/// </summary>
	private bool mObserve;
	private List<string> mRepair;
	private List<string> mArmsRecipe;
	private List<string> mChallenge;
	private List<string> mDeadGirl;
	private List<string> mArenaRewardLog;

	//==============================================================
	// 定数
	//==============================================================
	private enum STATUS
	{
		/// <summary>
		/// mStatus starts at NONE, which the UpdateMain switch ignores, until DispStart sets IDEL.
		/// </summary>
		NONE,
		IDEL,
		LOAD_WAIT,
		LIST,
	}

	/// <summary>
	/// Slot indices into mAe; MAX sizes the array in ResourceLoad.
	/// </summary>
	private enum AEDATA {
		GIRL,
		GIRL_LIP,
		INFO,
		RMENU,
		GIRLBL,
		GIRLWIN,
		MAX,
	}

	//==============================================================
	// 初期化・終了処理
	//==============================================================
	protected override void Init() {
		// The web view lives as its own GameObject for the whole room; WebViewCB receives its page
		// messages.
		m_WebViewInfo = (new GameObject("WebView")).AddComponent<WebViewObjectEx>();
		m_WebViewInfo.Init(WebViewCB, true);
		String TmpURL = OriginData.Url.ServerSwitch("INFORMATION");
		m_WebViewInfo.LoadURL( TmpURL );
		m_WebViewInfo.SetScrollBarEnabled( false , false , false );
	}

	protected override void Quit() {}

	//==============================================================
	// メインループ：表示なしstatic処理
	//==============================================================
	protected override void UpdateMain() {
		// Input is handled only while the room is updating (IsActive), but drawing below runs
		// whenever the GameObject is active, so the screen keeps rendering during transitions.
		if (IsActive) {
			GirlsVoiceManager.Enable = TopGirlDisp;

			// In view mode, a tap on the girl plays a touch voice, and a tap anywhere else on the
			// 1920x1080 screen only requests leaving view mode.
			if (ViewMode) {
				if(mAe[(int)AEDATA.GIRL]["TouchArea"].Tap)
				{
					GirlsVoiceManager.Touch = true;
				}
				else
				if (Garrimex.Touch.CheckTap(0f, 0f, 1920f, 1080f))
				{
					ViewModeOn = false;
				}
			} else {
				switch(mStatus) {
				case STATUS.IDEL:
					if(mAe[(int)AEDATA.GIRL]["TouchArea"].Tap)
					{
						GirlsVoiceManager.Touch = true;
					}
					else
					if (mAe[(int)AEDATA.RMENU]["EventButton"].Tap && EventCheck) {
						//イベントボタン
						mEventBanner = new ListEventBanner();
						mStatus = STATUS.LOAD_WAIT;
						InformationDisp = false;
						TouchEffect.Se = "Se/sysse0002";
						m_WebViewInfo.SetVisibility(InformationDisp);

						MainMenu.TEvParam("ReturnButton", true, true, true);
					}
					else
					if(mAe[(int)AEDATA.RMENU]["VrMission"].Tap)
					{
						TouchEffect.Se = "Se/sysse0002";
						ChangeScene = "VRMissionLobby";
						IsActive = false;
					}
					break;
				case STATUS.LOAD_WAIT:
					// Both busy flags must be clear, so a pending log API batch also delays the
					// banner list.
					if (!BaseLoader.IsBusy && !BaseAPI.IsBusy) {
						mEventBanner.Init();
						mStatus = STATUS.LIST;
					}
					break;
				case STATUS.LIST:
					mEventBanner.Main();
					// A scene chosen in the banner list is passed up as-is; the return button is
					// checked only when no scene was chosen that frame.
					if (mEventBanner.ChangeScene != null) {
						ChangeScene = mEventBanner.ChangeScene;
					} else {
						//戻るボタン
						MainMenu.TEv tev = MainMenu.Tap ();
						// Closing the list undoes the LOAD_WAIT setup in reverse: it shows the
						// info panel again, deletes the banner and hides the return button.
						if (tev != null && tev.TouchLayer == "ReturnButton") {
							InformationDisp = true;
							m_WebViewInfo.SetVisibility(InformationDisp);
							mEventBanner.Delete();
							mEventBanner = null;
							mStatus = STATUS.IDEL;
							MainMenu.TEvParam ("ReturnButton", false, false, false);
						}
					}
					break;
				}
			}
			//モード変換
			if (ViewModeOn != ViewMode) {
				SetViewMode (ViewModeOn);
			}
		}

		//表示
		if (gameObject.activeSelf) {
			if (InformationDisp) {
				Graphic.SetLayer (Layer.MAIN);
				mAe[(int)AEDATA.RMENU].Disp ();
				Graphic.SetLayer (Layer.FRONT);
				mAe[(int)AEDATA.INFO].Disp ();
			}
			if (TopGirlDisp) {
				Graphic.SetLayer (Layer.BACK);
				mAe[(int)AEDATA.GIRL].Disp ();
				// The lip-sync overlay follows the base-layer player's position each frame, so it
				// stays on the face wherever the girl layer is placed.
				mLip.X = mAe[(int)AEDATA.GIRLBL].X;
				mLip.Y = mAe[(int)AEDATA.GIRLBL].Y;
				mLip.Disp ();
				Graphic.SetLayer (Layer.MAIN);
				// The window closes in two stages: first the frame on which voice channel 0 is
				// found idle sets mIsWinEnd, then mWinEndCnt counts down from 1 s, so at 60 fps
				// the "out" animation starts about 60 frames later.
				if (mAe[(int)AEDATA.GIRLWIN].Active) {
					if (mIsWinEnd) {
						if (mWinEndCnt > 0f) {
							mWinEndCnt -= Time.deltaTime;
							if (mWinEndCnt <= 0f) {
								mAe[(int)AEDATA.GIRLWIN].Play ("out");
							}
						}
					} else if (!VoicePlayer.Active (0)) {
						mIsWinEnd = true;
					}
				}
				mAe[(int)AEDATA.GIRLWIN].Disp ();
			}
		}
	}

	//==============================================================
	// イベント処理：リソースロード
	//==============================================================
	public override void ResourceLoad() {
		//メニューポップアップ
		MainMenu.Load (MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		MainMenu.Load (MainMenu.TYPE.MAIN, "Ae/Menu_CCC", "Atlas/Menu_CCC");
		
		//秘書官に返却したプローブを考慮する
		mGirls = UserData.Teams[0].IsProbe ? "SUBCAPTAIN" : UserData.Teams.GetTopGirl().GID;

		// Creates the log lists before queuing the API batch, because the batch callback appends
		// to them.
		CCCLogCheck();

		//AE
		mAe = new AePlayer[(int)AEDATA.MAX];
		for (int i = 0; i < mAe.Length; ++i) {
			mAe [i] = null;
		}
		//秘書艦立ち絵
		Loader.AePlayer.CreateAsync("Ae/CCC/SecretaryGirls", null, (AePlayer ap) => {mAe[(int)AEDATA.GIRL] = ap;} );
		//秘書艦立ち絵ベースレイヤ用
		Loader.AePlayer.CreateAsync(OriginData.GirlsToAe(mGirls, "GirlsFullBL", "FACE01"), OriginData.GirlsToAtlas(mGirls, "GirlsFullBL"), (AePlayer ap) => {mAe[(int)AEDATA.GIRLBL] = ap;} );
		DataVoices.LoadAsync(mGirls);

		//リップシンク
		mLip = new GirlsLipSync();
		mLip.Load(mGirls);

		//メニュー右
		Loader.Atlas.CreateAsync("Atlas/Menu_Right", (Atlas atlas)=>{mAtlas = atlas;}, true, true);
		Loader.AePlayer.CreateAsync("Ae/Menu_Right", "Atlas/Menu_Right",(AePlayer ap)=>{
			mAe[(int)AEDATA.RMENU] = ap;
			// The scenario button is hidden as soon as the menu player arrives.
			mAe[(int)AEDATA.RMENU]["ScenarioButton"].Visible = false;
		});
		
		//インフォメーション
		Loader.AePlayer.CreateAsync("Ae/CCC/InfoBase", "Atlas/CCC/Information", (AePlayer ap)=>{mAe[(int)AEDATA.INFO] = ap;} );
		// Kept hidden during loading; DispStart itself does not show it, and it appears through
		// SetViewMode(false) or the banner return path.
		m_WebViewInfo.SetVisibility( false );

		//秘書艦立ち絵発言ウィンドウ
		Loader.AePlayer.CreateAsync("Ae/CCC/GirlsMesWin", "Atlas/CCC/Information", (AePlayer ap)=>{mAe[(int)AEDATA.GIRLWIN] = ap;} );
	}

	//==============================================================
	// イベント処理：リソースデリート
	//==============================================================
	public override void ResourceDelete() {
		// Voice data is released only for a real girl id, never for an empty id or "SUBCAPTAIN";
		// the voice manager is cleared in every case.
		if (!String.IsNullOrEmpty(mGirls) && mGirls != "SUBCAPTAIN") {
			DataVoices.Clear(mGirls);
		}
		GirlsVoiceManager.Clear();

		CCCLogDelete();

		//ae
		if (mAe != null) {
			for (int i = 0; i < mAe.Length; ++i) {
				if (mAe [i] != null) {
					mAe [i].Delete ();
					mAe [i] = null;
				}
			}
			mAe = null;
		}

		//atlas
		if (mAtlas != null) {
			mAtlas.Delete ();
			mAtlas = null;
		}

		//lipsync
		if (mLip != null) {
			mLip.Delete ();
			mLip = null;
		}

		//banner
		if (mEventBanner != null) {
			mEventBanner.Delete ();
			mEventBanner = null;
		}
	}

	/// <summary>
	/// Installed as the CCC button's tap action outside view mode; it only raises the request and
	/// returns null.
	/// </summary>
	private MainMenu.TEv TapAction(MainMenu.TEv tev, BaseScene scene) {
		ViewModeOn = true;
		return null;
	}

	/// <summary>
	/// Turning view mode on disables the main menu and removes the CCC button's action, and turning
	/// it off restores both. Either the right menu or the open banner list is hidden or shown, and
	/// touch voices are reset and re-enabled in both cases.
	/// </summary>
	private void SetViewMode(bool on) {
		if (on) {
			ViewMode = true;
			MainMenu.Enable = false;

			MainMenu.TEvParam ("CccButton", "CCC", 0, false, false, true);
			MainMenu.TEvTapAction ("CccButton", null, null);

			if (mEventBanner == null) {
				RightMenuDisp(false);
			} else {
				mEventBanner.DispOnOff(false);
			}

			GirlsVoiceManager.TouchReset();
			GirlsVoiceManager.EnableTouch = true;
		} else {
			ViewMode = false;
			MainMenu.Enable = true;

			MainMenu.TEvParam ("CccButton", "CCC", 0, false, true, true);
			MainMenu.TEvTapAction ("CccButton", TapAction, null);

			if (mEventBanner == null) {
				RightMenuDisp(true);
			} else {
				mEventBanner.DispOnOff(true);
			}

			GirlsVoiceManager.TouchReset();
			GirlsVoiceManager.EnableTouch = true;
		}
	}

	/// <summary>
	/// Shows or hides the right menu and the web view together through the shared InformationDisp
	/// flag.
	/// </summary>
	private void RightMenuDisp(bool on) {
		InformationDisp = on;
		m_WebViewInfo.SetVisibility(on);
	}

	//==============================================================
	// イベント処理：DisplayStart
	//==============================================================
	public override void DispStart() {
		mStatus = STATUS.IDEL;
		MainMenu.TEvParam ("ReturnButton", false, false, false);

		// While a script is playing, the current view mode is left as the script set it.
		if (!ScriptManager.IsPlay) {
			ViewModeOn = false;
			SetViewMode(false);
		}

		// Asks the page for its size and current page number; the replies come back through
		// WebViewCB.
		m_WebViewInfo.EvaluateJS( "GetPageSize()" );
		m_WebViewInfo.EvaluateJS( "GetNowPageNo()" );
		// Puts the web view in the InfoArea layer so it moves with the animation, and turns off
		// depth testing for small atlas-image layers.
		mAe[(int)AEDATA.INFO] ["InfoArea"] = new WebViewObjectEx.AeLayer(m_WebViewInfo);
		for (int i=0 ; i<mAe[(int)AEDATA.INFO].Length ; i++ ){
			if( mAe[(int)AEDATA.INFO][i] is AeLayerAtlas3d ){//小さい画像(アトラス)
				mAe[(int)AEDATA.INFO][i].ZTest = false;
			}
		}

		//UI Menu
		mAe[(int)AEDATA.RMENU].Play();

		//info
		mAe[(int)AEDATA.INFO].Play();

		//girl
		mAe[(int)AEDATA.GIRL].Play();

		// Nests the base-layer player inside the girl player's GirlsPos layer, so the base layer
		// follows the girl animation.
		mAe[(int)AEDATA.GIRL]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
		mAe[(int)AEDATA.GIRLBL].Play();

		mAe [(int)AEDATA.GIRLWIN].Loop = false;
		GirlsVoiceManager.SetGirl(mGirls);
		GirlsVoiceManager.SetTrigger("CCC_LOGIN");
		GirlsVoiceManager.EnableAfk = true;
		GirlsVoiceManager.EnableTouch = true;
		GirlsVoiceManager.Enable = TopGirlDisp;
		// Each voice line shows its text in the speech window and restarts the close sequence with
		// a fresh 1-second delay.
		GirlsVoiceManager.EventAction = (string text) => {
			mIsWinEnd = false;
			mWinEndCnt = 1f;

			mAe[(int)AEDATA.GIRLWIN] ["MessageText"].String = text;
			mAe [(int)AEDATA.GIRLWIN].Play ("in");
		};

		mLip.Play();

		mAe[(int)AEDATA.RMENU] ["EventButton"].Texture = EventCheck ? mAtlas["EventFrame1"] : mAtlas["EventFrame2"];

		// The re-sortie button is shown but enabled only when saved re-sortie data exists.
		if(Sortie.sReSortieData != null){
			MainMenu.TEvParam( "ReSortieButton" ,  true, true, true);
		}else{
			MainMenu.TEvParam( "ReSortieButton" ,  true, false, false);
		}

		SetActive(true);
	}

	//==============================================================
	// イベント処理：DisplayStop
	//==============================================================
	public override void DispEnd() {
		// Resets view mode directly instead of through SetViewMode, returning the main menu and
		// CCC button to their defaults and hiding the web view.
		SetActive(false);
		ViewMode = false;
		ViewModeOn = false;
		MainMenu.Enable = true;
		MainMenu.EnableTap = true;
		MainMenu.TEvParam ("ReturnButton", false, false, false);
		MainMenu.TEvParam ("CccButton", "CCC", 0, false, false, true);
		MainMenu.TEvTapAction ("CccButton", null, null);
		m_WebViewInfo.SetVisibility( false );
		
		//UI Menu
		mAe[(int)AEDATA.RMENU].Stop();

		//info
		mAe[(int)AEDATA.INFO].Stop();

		//girl
		mAe[(int)AEDATA.GIRL].Stop();
		mAe[(int)AEDATA.GIRLBL].Stop();
		mLip.Stop();
	}

	//==============================================================
	// イベント処理：更新スタート
	//==============================================================
	public override void UpdateStart() {
		// The log task is started here rather than in ResourceLoad so it only begins once the room
		// starts updating.
		IsActive = true;
		ChangeRoom = -1;
		ChangeScene = null;

		CCCLogStart();
	}

	//==============================================================
	// イベント処理：更新エンド
	//==============================================================
	public override void UpdateEnd() {
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	private void CCCLogCheck() {
		mObserve = false;
		mRepair = new List<string> ();
		mArmsRecipe = new List<string> ();
		mChallenge = new List<string> ();
		mDeadGirl = new List<string> ();
		mArenaRewardLog = new List<string> ();

		CCCLogCheckRecv ();
	}

	/// <summary>
	/// The log starts only if at least one source has something to report, shared probe returns
	/// included.
	/// </summary>
	private void CCCLogStart() {
		bool isStart = false;

		if (mChallenge.Count > 0) {
			isStart = true;
		}
		if (mRepair.Count > 0) {
			isStart = true;
		}
		if (mObserve) {
			isStart = true;
		}
		if (mArmsRecipe.Count > 0) {
			isStart = true;
		}
		if (mDeadGirl.Count > 0) {
			isStart = true;
		}
		if (CCC.mProbeReturn.Count > 0) {
			isStart = true;
		}
		if (mArenaRewardLog.Count > 0) {
			isStart = true;
		}

		// The null check keeps repeated UpdateStart calls from creating a second log or task.
		if (isStart && mCCCTask == null) {
			mCCCLog = new CCC_Log ();
			mCCCTask = new Task (this.CCCLogSetMessage, Priority.USER_SCENE_MAIN);
		}
	}

	/// <summary>
	/// Retried every frame until no loader is busy. It then stacks each non-empty group in a fixed
	/// order (challenges, arena rewards, repairs, observation, new arms, returned girls, probe
	/// returns), with a topic line flagged true and item lines false, and swaps itself for the
	/// display task.
	/// </summary>
	private void CCCLogSetMessage() {
		if (!BaseLoader.IsBusy) {
			if (mChallenge.Count > 0) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_CHALLENGE_TOPIC"], true);

				foreach (string s in mChallenge) {
					mCCCLog.StackMessage (s, false);
				}
			}
			if (mArenaRewardLog.Count > 0) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_ARENA_REWARD_TOPIC"], true);

				foreach (string s in mArenaRewardLog) {
					// Each arena entry is the server's text inserted into the CCC_LOG_ARENA_REWARD
					// format string.
					mCCCLog.StackMessage (String.Format(OriginData.SysTexts["CCC_LOG_ARENA_REWARD"], s), false);
				}
			}
			if (mRepair.Count > 0) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_REPAIR_TOPIC"], true);

				foreach (string s in mRepair) {
					mCCCLog.StackMessage (s, false);
				}
			}
			if (mObserve) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_OBSERVATION_TOPIC"], true);
			}
			if (mArmsRecipe.Count > 0) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_NEWARM_TOPIC"], true);

				foreach (string s in mArmsRecipe) {
					mCCCLog.StackMessage (s, false);
				}
			}
			if (mDeadGirl.Count > 0) {
				mCCCLog.StackMessage (OriginData.SysTexts["CCC_LOG_RETURN_EARTH"], true);

				foreach (string s in mDeadGirl) {
					mCCCLog.StackMessage (s, false);
				}
			}
			foreach (string s in CCC.mProbeReturn) {
				mCCCLog.StackMessage (s, false);
			}
			// Probe returns are static and shared, so they are cleared once stacked to avoid
			// showing them again.
			CCC.mProbeReturn.Clear();

			mCCCTask.Clear ();

			mCCCTask = new Task (this.CCCLogMain, Priority.USER_SCENE_MAIN);
		}
	}

	/// <summary>
	/// The log is drawn on the FRONT layer, and the layer is then set back to MAIN for the rest of
	/// the frame.
	/// </summary>
	private void CCCLogMain() {
		mCCCLog.Main ();

		Graphic.SetLayer (Layer.FRONT);
		mCCCLog.Disp ();
		Graphic.SetLayer (Layer.MAIN);
	}

	private void CCCLogDelete() {
		if (mCCCTask != null) {
			mCCCTask.Clear ();
			mCCCTask = null;
		}
		if (mCCCLog != null) {
			mCCCLog.Delete ();
			mCCCLog = null;
		}
		if (mRepair != null) {
			mRepair.Clear ();
			mRepair = null;
		}
		if (mArmsRecipe != null) {
			mArmsRecipe.Clear ();
			mArmsRecipe = null;
		}
		if (mChallenge != null) {
			mChallenge.Clear ();
			mChallenge = null;
		}
		if (mDeadGirl != null) {
			mDeadGirl.Clear ();
			mDeadGirl = null;
		}
		if (mArenaRewardLog != null) {
			mArenaRewardLog.Clear ();
			mArenaRewardLog = null;
		}
	}

	private void WebViewCB(string msg) {
		if(msg.Contains("OpenURL")) {
			TouchEffect.Se = "Se/sysse0002";
			ChangeScene = "CCCInfo";
		}
	}

	/// <summary>
	/// Queues one batched call. MethodData indices 0 to 3 in the callback follow the order in which
	/// the four requests are added here.
	/// </summary>
	private void CCCLogCheckRecv() {
		BaseAPI.AddQueue(() => {
			List<JsonData> datas = new List<JsonData>();
			JsonData data = new JsonData ();

			data ["model"] = "Pilot";
			data ["method"] = "observe_check_ccc";
			datas.Add (data);

			data = new JsonData ();
			data ["model"] = "Armsrecipe";
			data ["method"] = "check_flag";
			datas.Add (data);

			data = new JsonData ();
			data ["model"] = "Pilot";
			data ["method"] = "dead_check";
			datas.Add (data);

			data = new JsonData ();
			data ["model"] = "Arena";
			data ["method"] = "check_total_rp_reward";
			datas.Add (data);

			WebAPI.Connection_bind.abs_call_apis (datas.ToArray (), () => {
				// Reading an auto-repair flag also clears it, so each repaired robot is logged
				// once.
				foreach (HoldRobot hr in UserData.Robots.Values) {
					if (hr.IsAutoRepair) {
						string rid = hr.RID;
						string str = String.Format ("{0} {1}", OriginData.Robots [rid].ModelNo, OriginData.Robots [rid].Name);

						mRepair.Add (str);

						hr.IsAutoRepair = false;
					}
				}

				int[] obs = BaseAPI.getIntArray (BaseAPI.MethodData [0], BaseAPI.DATA.IDS);
				if (obs != null) {
					mObserve = true;
				}

				string arms = BaseAPI.getString (BaseAPI.MethodData [1], BaseAPI.DATA.RECIPE);
				if (!String.IsNullOrEmpty (arms)) {
					string[] aries = arms.Split (',');
					for (int i = 0; i < aries.Length; i++) {
						// Server-reported recipes are marked IsCCCLog here, so the following loop
						// over enabled recipes does not add them a second time.
						UserData.ArmsRecipe.Get (aries [i]);
						UserData.ArmsRecipe [aries [i]].IsCCCLog = true;
						mArmsRecipe.Add (OriginData.Arms[aries[i]].Name);
					}
				}

				foreach(KeyValuePair<string, ArmsRecipeData.ArmsRecipe> p in UserData.ArmsRecipe.List){
					if (p.Value.Enable && !p.Value.IsCCCLog) {
						mArmsRecipe.Add (OriginData.Arms [p.Key].Name);
						p.Value.IsCCCLog = true;
					}
				}

				// Cleared quests are logged once each; setting IsCCCLog keeps them out of later
				// logs.
				foreach (KeyValuePair<int, QuestData> p in UserData.Quest.List) {
					if (p.Value.Clear && !p.Value.IsCCCLog) {
						mChallenge.Add (p.Value.Name);
						p.Value.IsCCCLog = true;
					}
				}

				string types = BaseAPI.getString (BaseAPI.MethodData [2], BaseAPI.DATA.DEAD_TYPES);
				int[] ids = BaseAPI.getIntArray (BaseAPI.MethodData [2], BaseAPI.DATA.DEAD_IDS);
				JsonData unit = BaseAPI.getData (BaseAPI.MethodData [2], BaseAPI.DATA.UNIT);
				JsonData reserve = BaseAPI.getData (BaseAPI.MethodData [2], BaseAPI.DATA.RESERVE);

				// Girl types come as a comma-separated list; for example, "a,b" adds two names.
				// The ids are removed from local data only when present.
				if (!String.IsNullOrEmpty (types)) {
					string[] des = types.Split (',');
					for (int i = 0; i < des.Length; i++) {
						mDeadGirl.Add (OriginData.Girls [des [i]].Name);
					}
				}
				if (ids != null) {
					for (int i = 0; i < ids.Length; i++) {
						if (UserData.Girls.ContainsKey (ids [i])) {
							UserData.Girls.Delete (ids [i]);
						}
					}
				}

				//チーム、予備オブジェクト作成・データセットを先行!!
				if (unit != null)	{
					UserData.Teams.ServerRead_Recv(unit);
				}
				if (reserve != null)	{
					UserData.ServerRead_ReserveRecv(reserve);
				}

				// The arena result is optional. The check is skipped when fewer than four results
				// came back or the result is a boolean instead of an array.
				if (BaseAPI.MethodData.Count > 3) {
					JsonData arena = BaseAPI.MethodData [3];
					if (arena != null && !arena.IsBoolean) {
						for (int i = 0; i < arena.Count; i++) {
							int arena_id = BaseAPI.getInt (arena [i], BaseAPI.DATA.ARENA_ID);
							int reward_id = BaseAPI.getInt (arena [i], BaseAPI.DATA.REWARD_ID);
							string msg = BaseAPI.getString (arena [i], BaseAPI.DATA.TEXT);
							// Rewards are de-duplicated by arena id and reward id through a static
							// list. That list outlives this room instance, so the same reward is
							// logged only once while the process runs.
							int arena_index = sArenaRewardDatas.FindIndex (a => a.ArenaId == arena_id && a.RewardID == reward_id);
							if (arena_index < 0) {
								mArenaRewardLog.Add (msg);
								sArenaRewardDatas.Add (new ArenaRewardData (arena_id, reward_id));
							}
						}
					}
				}
			});
		});
	}

	struct ArenaRewardData {
		public int ArenaId;
		public int RewardID;
		public ArenaRewardData(int arena_id, int reward_id) {
			ArenaId = arena_id;
			RewardID = reward_id;
		}
	}
	private static List<ArenaRewardData> sArenaRewardDatas = new List<ArenaRewardData> ();
}
