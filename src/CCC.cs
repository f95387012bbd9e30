/*
 * Runs the CCC scene as a step machine driven by UpdateMain. CHECK waits for the queued server
 * work, then starts model loads and sets up the menus. INIT opens the room chosen by the static
 * NextRoom, LOAD builds the background once, and FIN waits for the fade before starting the room.
 * MAIN polls menu taps and the room's ChangeRoom and ChangeScene requests, and END, FOUT and QUIT
 * fade out and then switch room or scene. Start queues one bundled fetch whose callback updates
 * UserData and fills NextRoomList with pending rooms, which MAIN visits before settling on the top
 * room.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using Dalrenex;

/// <summary>
/// CCCシーン
/// </summary>
public class CCC : Garrimex.BaseScene {
	/// <summary>
	/// Rooms are converted to and from int: MAIN casts mRoom.ChangeRoom to ROOM. So -1 means NONE,
	/// 0 means CCCTop and 4 means CCCScriptEvent.
	/// </summary>
	public enum ROOM {
	  NONE = -1,
	  CCCTop,
	  LoginBonus,
	  EventLoginBonus,
	  ProbeReport,
	  CCCScriptEvent,
	  ReturnEarthCheck,
	  ReturnEarth,
	  CCCTreasureBox,
	}

	/// <summary>
	/// Set in INIT from NextRoom and used by every later step until the next INIT.
	/// </summary>
	private BaseRoom mRoom;
	[SerializeField] private CCCTop mCCCTop;
	[SerializeField] private LoginBonus mLoginBonus;
	[SerializeField] private EventLoginBonus mEventLoginBonus;
	[SerializeField] private ProbeReport mProbeReport;
	[SerializeField] private CCCScriptEvent mCCCScriptEvent;
	[SerializeField] private ReturnEarthCheck mReturnEarthCheck;
	[SerializeField] private ReturnEarth mReturnEarth;
	[SerializeField] private CCCTreasureBox mCCCTreasureBox;
	/// <summary>
	/// The same path strings are loaded in CHECK, instantiated in LOAD and released in OnDestroy,
	/// so they must match across all three.
	/// </summary>
	private string[] mModel = new string[] {
		"Model/Env/CCC01",
		"Model/Effect/CCC_Effect",
		"Model/BG/BG_CCC",
	};
	[SerializeField] public GameObject mCCCBG;
	/// <summary>
	/// Stays null until the first LOAD, so the background models are instantiated once per scene,
	/// even when FOUT loops back to INIT for another room.
	/// </summary>
	private GameObject mBG;
	[SerializeField] private GameObject mBGCamera;
	/// <summary>
	/// While this is null the scene stays loaded; a non-null value in FOUT leads to QUIT, which
	/// loads that scene.
	/// </summary>
	public static string NextScene = null;
	public static CCC Instance { get; private set; }

	/// <summary>
	/// Static, so it can be set before this scene starts. INIT consumes it and resets it to NONE.
	/// </summary>
	public static ROOM NextRoom = ROOM.CCCTop;
	/// <summary>
	/// The fetch callback fills this in a fixed order: ReturnEarthCheck, EventLoginBonus,
	/// LoginBonus, ProbeReport. MAIN pops it from the front.
	/// </summary>
	private List<ROOM> NextRoomList = new List<ROOM>();
	/// <summary>
	/// The order follows the normal flow; the values are also stored as int in the touch table's
	/// step parameter.
	/// </summary>
	public enum STEP {
		NONE = 0,
		CHECK,
		INIT,
		LOAD,
		FIN,
		MAIN,
		END,
		FOUT,
		QUIT,
	}
	public STEP mStep = STEP.CHECK;
	/// <summary>
	/// Chosen per transition: true shows the loading screen with tips in END, and false uses a
	/// plain fade-out.
	/// </summary>
	private bool mUseLoader = false;
	/// <summary>
	/// Stays false until the first room has loaded, so only that first display triggers the fade-in
	/// in LOAD.
	/// </summary>
	private bool mInRoom = false;

	/// <summary>
	/// Each entry links a touch layer to a target scene and a step cast to int, and is registered
	/// with MainMenu in CHECK. MAIN treats "CCC" as a return to CCCTop inside this scene, and
	/// "ReturnButton" as a call to mRoom.ReturnEnd.
	/// </summary>
	private static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[] {
		// TOP
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton", null, 0, false, false, false),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton", "CCC", (int)STEP.END, true, false, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton", "SubMenu", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage", "Mail", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", (int)STEP.END, true, true, true),
		// MAIN
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton", "Shop", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton", "Sortie", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton", "Team", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton", "Gacha", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest", (int)STEP.END, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ReSortieButton", "Sortie", (int)STEP.END, true, true, true),
	};
	/// <summary>
	/// 探索帰還ログ表示用
	/// </summary>
	public static List<string> mProbeReturn = new List<string>();

#region USER
	/// <summary>
	/// 開始
	/// </summary>
	private void Start() {
		// Only the first instance registers; OnDestroy sets the field back to null.
		if (Instance == null) {
			Instance = this;
		}
		mStep = STEP.CHECK;

		NextScene = null;
		mUseLoader = false;
		mInRoom = false;
		// INIT's switch has no case for NONE, so without this reset mRoom would be unassigned when
		// Open is called.
		if (NextRoom == ROOM.NONE) {
			NextRoom = ROOM.CCCTop;
		}

		IconBadgeCleaner.Init();
		//MissionMapかTitleから来た場合は、新規獲得フラグをリセットする
		if( Garrimex.SceneManager.OldSceneName== "MissionMap" || Garrimex.SceneManager.OldSceneName=="Title" ){
			UserData.NewFlagReset();
		}

		// GetCCCAll queues the fetch before the script check, so the check runs only once the
		// fetch has been handled.
		GetCCCAll();

		//チュートリアル中でなければスクリプトイベント
		BaseAPI.AddQueue(() => {
			// NextRoom is read when the queued action runs, which is after the fetch callback has
			// had its chance to act.
			if( NextRoom==ROOM.CCCTop && !UserData.Root.IsTutorial ){
				ScriptManager.ScriptSet("Script/CCCEvent", 0, true);
			}

		});
		if (UserData.Option.BloomOff) {
			// The Bloom effect sits on the background camera; when the option is set and the
			// component exists, it is only disabled, not removed.
			UnityStandardAssets.ImageEffects.Bloom _bloom = mBGCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>();
			if (_bloom != null) {
				_bloom.enabled = false;
			}
		}
	}

	/// <summary>
	/// CCC開始時にデータを取得する
	/// </summary>
	private void GetCCCAll(){
		// Five model/method pairs are bundled into one call. Each result is read back from
		// BaseAPI.MethodData under "Model_method", for example "Resource_timeover". The other
		// sections are read through BaseAPI.getData after the response.
		BaseAPI.AddQueue(()=>
		{
			List<JsonData> tmp = new List<JsonData>();
			JsonData json = new JsonData();
			json["model"] = "Resource";
			json["method"] = "timeover";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Cook";
			json["method"] = "get_cook";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Flag";
			json["method"] = "get_list";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Recipe";
			json["method"] = "check_event_cook_recipe";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Challenge";
			json["method"] = "check_challenge_list";
			tmp.Add(json);
			WebAPI.Connection_bind.ccc_all (tmp.ToArray(), ()=>
			{
				UserData.Girls.UpdateTime = 0;
				// 疲労回復時間を補間するために現在値を適用
				JsonData timeover = BaseAPI.getData(BaseAPI.DATA.TIMEOVER);
				// Each timeover entry's ID indexes Girls.Holder directly, so the server's fatigue
				// value replaces the local one.
				for (int i = 0; i < timeover.Count; i++) {
					int girl_id = BaseAPI.getInt(timeover, i, BaseAPI.DATA.ID);
					UserData.Girls.Holder[girl_id].Fatigue = BaseAPI.getInt(timeover, i, BaseAPI.DATA.FATIGUE);
				}
				//read resources
				UserData.Resource.ServerRead_Recv( BaseAPI.MethodData["Resource_timeover"] );
				//料理のステータス
				UserData.Root.CookingActive.Set( BaseAPI.MethodData["Cook_get_cook"] );
				//flag
				UserData.UFlag.ServerRead_Recv( BaseAPI.MethodData["Flag_get_list"] );
				//event_cook_itemの更新
				UserData.Receip.CheckEventCook_Recv( BaseAPI.MethodData["Recipe_check_event_cook_recipe"] );
				//出撃中クエストの更新
				UserData.Quest.ServerRead_Recv( BaseAPI.MethodData["Challenge_check_challenge_list"] );

				//経験値ブーストの更新
				JsonData check_now_boost = BaseAPI.getData (BaseAPI.DATA.CHECK_NOW_BOOST);
				// Up to exp_boost_num entries are processed, but the loop stops at the array's
				// length. For example, a count of 3 with 2 entries processes 2.
				int exp_boost_num = BaseAPI.getInt (check_now_boost, BaseAPI.DATA.EXP_BOOST_NUM);
				DateTime server_time = Utility.ToDateTime (BaseAPI.getString (check_now_boost, BaseAPI.DATA.SERVER_AT));
				JsonData exp_boosts = BaseAPI.getData (check_now_boost, BaseAPI.DATA.EXP_BOOST);
				for (int i = 0; i < exp_boost_num; i++) {
					if (i >= exp_boosts.Count) {
						break;
					}
					int item_id = BaseAPI.getInt (exp_boosts [i], BaseAPI.DATA.ID);
					// A matching ID updates the existing boost in place; otherwise a new
					// ExpUpChild is added.
					int exp_index = UserData.Root.ExpUp.Holder.FindIndex (next => next.ID == item_id);
					if (exp_index >= 0) {
						UserData.Root.ExpUp.Holder [exp_index].Set (server_time, exp_boosts [i]);
					} else {
						ExpUpChild exp = new ExpUpChild ();
						exp.Set (server_time, exp_boosts [i]);
						UserData.Root.ExpUp.Holder.Add (exp);
					}
				}
				// The removal loop iterates over a copy, because removing from Holder while
				// looping over Holder itself would throw. Boosts whose IsUpdate is false are
				// dropped.
				List<ExpUpChild> tmp_exp = new List<ExpUpChild> (UserData.Root.ExpUp.Holder);
				foreach (ExpUpChild _exp in tmp_exp) {
					if (_exp.IsUpdate == false) {
						UserData.Root.ExpUp.Holder.Remove (_exp);
					}
				}

				JsonData ds_data = BaseAPI.getData(BaseAPI.DATA.DEAD_CHECK_TITLE_TO_CCC);
				if( NextRoom==ROOM.CCCTop || NextRoom==ROOM.CCCScriptEvent ){
					// When a section carries no list, it holds a JSON boolean whose ToString is
					// "True" or "False". The string checks skip that case. Girls are read only
					// when arriving from Title.
					if( Garrimex.SceneManager.OldSceneName=="Title" && ds_data.ToString()!="True" && ds_data.ToString()!="False" ){
						for (int i = 0; i < ds_data.Count; i++) {
							HoldGirl girl = new HoldGirl();
							girl.SetServerData(ds_data[i]);
							girl.UpdateVGID ();
							UserData.Girls.Set(girl);
						}
						if( ds_data.Count>0 ){
							// Queued first, so the return check is shown before either login
							// bonus.
							NextRoomList.Add(ROOM.ReturnEarthCheck);
						}
					}
				}

				//最後に受け取ったティッカーメッセージ
				if( !UserData.Root.IsTutorial ){
					JsonData ticker = BaseAPI.getData(BaseAPI.DATA.GET_TICKER);
					string ticker_message = BaseAPI.getString(ticker,BaseAPI.DATA.TICKER_MESSAGE);
					if( ticker_message!=null && ticker_message!=String.Empty ){
						SysWindow.TickerSet(ticker_message);
					}
				}

				//イベントログインチェック
				if( NextRoom==ROOM.CCCTop || NextRoom==ROOM.CCCScriptEvent ){
					JsonData event_login_check = BaseAPI.getData(BaseAPI.DATA.EVENT_LOGIN_BOARD_CHECK);
					// The same boolean filter as above: only object data is parsed.
					if( event_login_check.ToString()!="True" && event_login_check.ToString()!="False" ){
						bool success = BaseAPI.getInt(event_login_check,BaseAPI.DATA.SUCCESS)==1 ? true : false;
						if( success ){
							EventLoginBonus.Title = BaseAPI.getString ( event_login_check, BaseAPI.DATA.EVENT_TITLE );
							EventLoginBonus.LoginStamp = BaseAPI.getInt(event_login_check,BaseAPI.DATA.LOGIN_COUNT);
							// Both credit and vote tickets pass through CreditLimit before they
							// are stored.
							UserData.Root.Credit = UserData.Root.CreditLimit(BaseAPI.getInt(event_login_check,BaseAPI.DATA.CREDIT));
							UserData.Root.VoteTicket = UserData.Root.CreditLimit(BaseAPI.getInt(event_login_check,BaseAPI.DATA.POINT));

							//受け取った報酬代入
							JsonData now_boxes = BaseAPI.getData(event_login_check,BaseAPI.DATA.REWARD);
							JsonData receive_ids = BaseAPI.getData(now_boxes,BaseAPI.DATA.RECEIVE);
							int receive_num = BaseAPI.getInt(now_boxes,BaseAPI.DATA.RECEIVE_NUM);
							Utility.Acceptance(receive_num,receive_ids);

							// The list is replaced, not appended to, so stamps from earlier visits
							// do not carry over.
							EventLoginBonus.Rewards = new List<RewardItem>();
							JsonData rewards = BaseAPI.getData(event_login_check,BaseAPI.DATA.EVENT_LOGIN_BONUS);
							if( rewards.Count>0 ){
								for(int i=0;i<rewards.Count;i++){
									REWORD reward_type = (REWORD)BaseAPI.getInt(rewards,i,BaseAPI.DATA.TYPE);
									int num = BaseAPI.getInt(rewards,i,BaseAPI.DATA.NUM);
									string id = BaseAPI.getString(rewards,i,BaseAPI.DATA.ID);
									string icon_path = BaseAPI.getString(rewards,i,BaseAPI.DATA.ICON);
									RewardItem reward_item = new RewardItem(reward_type,id,num);
									reward_item.IconPath = icon_path;
									EventLoginBonus.Rewards.Add(reward_item);
								}
							}

							NextRoomList.Add(ROOM.EventLoginBonus);
						}
					}
				}

				//通常ログインチェック
				if( NextRoom==ROOM.CCCTop || NextRoom==ROOM.CCCScriptEvent ){

					JsonData login_check = BaseAPI.getData(BaseAPI.DATA.LOGIN_BOARD_CHECK);
					bool success = BaseAPI.getInt(login_check,BaseAPI.DATA.SUCCESS)==1 ? true : false;
					// The stamp count is stored even when success is not 1; only a successful
					// check grants credit and rewards and queues the room.
					LoginBonus.LoginStamp = BaseAPI.getInt(login_check,BaseAPI.DATA.LOGIN_COUNT);
					if( success ){
						UserData.Root.Credit = UserData.Root.CreditLimit(BaseAPI.getInt(login_check,BaseAPI.DATA.CREDIT));
						UserData.Root.VoteTicket = UserData.Root.CreditLimit(BaseAPI.getInt(login_check,BaseAPI.DATA.POINT));
						JsonData reward = BaseAPI.getData(login_check,BaseAPI.DATA.REWARD);
						if( reward!=null ){
							Utility.SetRewardData(reward);
						}
						NextRoomList.Add(ROOM.LoginBonus);
					}
				}

				//探索チェック
				if( NextRoom==ROOM.CCCTop || NextRoom==ROOM.CCCScriptEvent ){

					JsonData probe_check = BaseAPI.getData(BaseAPI.DATA.PROBE_CHECK);
					// Cleared before refilling, so a report never repeats teams from an earlier
					// visit.
					UIProbeReport.TeamNo.Clear();
					if( probe_check.ToString()!="True" && probe_check.ToString()!="False" && probe_check.Count>0 ){
						for(int i=0;i<probe_check.Count;i++){
							int num = BaseAPI.getInt(probe_check,i,BaseAPI.DATA.NO);
							// A CANCEL of 0 queues the team for the report. Any other value clears
							// the team's probe data and logs a line with the 1-based number, so
							// team 0 is logged as 1.
							if( BaseAPI.getInt(probe_check,i,BaseAPI.DATA.CANCEL)==0 ){
								UIProbeReport.TeamNo.Add(num);
							}
							else {
								UserData.Teams[num].mProbeData = null;
								// This list is static and is only appended to here.
								mProbeReturn.Add(string.Format(OriginData.SysTexts["CCC_LOG_PROBE_RETURN"],num+1));
							}
						}
						if( UIProbeReport.TeamNo.Count>0 ){
							NextRoomList.Add(ROOM.ProbeReport);
						}
					}
				}

				//ロボット耐久回復中
				JsonData robot_repair = BaseAPI.getData(BaseAPI.DATA.ROBOT_REPAIR);
				if( robot_repair!=null ){
					for (int i = 0; i < robot_repair.Count; i++) {
						int j = i;	// for closure
						// Each entry's ID indexes UserData.Robots, and the server HP overwrites
						// the local value.
						HoldRobot robot = UserData.Robots[BaseAPI.getInt(robot_repair, j, BaseAPI.DATA.ID)];
						robot.HpNow = BaseAPI.getInt(robot_repair, j, BaseAPI.DATA.HP);
					}
				}

				JsonData check_notice = BaseAPI.getData(BaseAPI.DATA.NOTICE_CHECK_APIS);
				// Each menu badge is pushed as on or off from its notice flag being exactly 1.
				MainMenu.TEvPush("GachaButton",BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_OBSERVE)==1);
				MainMenu.TEvPush("QuestButton",BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_CHALLENGE)==1);
				MainMenu.TEvPush("MenuButton",BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_FRIEND_REQUEST)==1);
				MainMenu.TEvPush("MenuMessage",BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_MAIL)==1);
				MainMenu.TEvPush("FactoryButton",BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_REPAIR)==1);
				CCCTop.EventCheck = BaseAPI.getInt(check_notice,BaseAPI.DATA.NOTICE_EVENT)==1 ? true : false;
				//完了したものだけ修理完了処理を行う
				int[] complete_repaire = BaseAPI.getIntArray(check_notice,BaseAPI.DATA.REPAIR_COMPLETE);
				if( complete_repaire!=null ){
					for (int i = 0; i < complete_repaire.Length; ++i) {
						// Only the IDs listed as complete are repaired to full HP and have their
						// repair flags reset.
						HoldRobot grobot = UserData.Robots[complete_repaire[i]];
						// 修復完了
						grobot.Repair (grobot.HpMax);
						grobot.IsRepair = false;
						grobot.IsAutoRepair = true;
					}
				}
			},()=>{
				// On failure, every robot with nonzero HP is set to HpMax, and robots at 0 are
				// left at 0.
				HoldRobot robot;
				foreach(HoldRobot t in UserData.Robots.Values){
					robot = t;
					if(robot.HpNow==0){
						continue;
					}
					robot.HpNow = robot.HpMax;
				}
			});
		});
	}

	/// <summary>
	/// 終了
	/// </summary>
	public override void OnDestroy() {
		// Releases the same model paths loaded in CHECK before the loaders are cleared and the
		// singleton is dropped.
		for (int i = 0; i < mModel.Length; ++i) {
			Loader.Model.Clear(mModel[i]);
		}
		BaseLoader.ClearAll(true);
		Instance = null;
		base.OnDestroy();
	}

	/// <summary>
	/// メインループ
	/// </summary>
	public override void UpdateMain() {
		switch (mStep) {
		case STEP.CHECK:
			// The step waits until the queue is idle, so the fetch and script check have finished
			// before any room opens.
			if (!BaseAPI.IsBusy) {
				for (int i = 0; i < mModel.Length; ++i) {
					Loader.Model.CreateAsync(mModel[i], null, false, true);
				}
				MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
				MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_CCC", "Atlas/Menu_CCC");
				MainMenu.TEvSet(sTouchEv);
				mStep = STEP.INIT;
			}
			break;

		case STEP.INIT:
			switch (NextRoom) {
			// Every room except ReturnEarth shows the CCC background.
			case ROOM.CCCTop: mRoom = mCCCTop; mCCCBG.SetActive(true); break;
			case ROOM.LoginBonus: mRoom = mLoginBonus; mCCCBG.SetActive(true); break;
			case ROOM.EventLoginBonus: mRoom = mEventLoginBonus; mCCCBG.SetActive(true); break;
			case ROOM.ProbeReport: mRoom = mProbeReport; mCCCBG.SetActive(true); break;
			case ROOM.CCCScriptEvent: mRoom = mCCCScriptEvent; mCCCBG.SetActive(true); break;
			case ROOM.ReturnEarthCheck: mRoom = mReturnEarthCheck; mCCCBG.SetActive(true); break;
			case ROOM.ReturnEarth: mRoom = mReturnEarth; mCCCBG.SetActive(false); break;
			case ROOM.CCCTreasureBox: mRoom = mCCCTreasureBox; mCCCBG.SetActive(true); break;
			}
			// Resetting here lets MAIN detect a new request, since any value other than NONE there
			// means a room change.
			NextRoom = ROOM.NONE;
			mRoom.Open();
			mStep = STEP.LOAD;
			break;

		case STEP.LOAD:
			// The step also waits for the connecting icon to clear, so DispStart runs after any
			// pending requests.
			if (!BaseLoader.IsBusy && !ConnectingIcon.IsActive) {
				BaseLoader.Complete();
				if (mBG == null) {
					mBG = Loader.Model.CreateInstance("Model/Env/CCC01");
					mBG.transform.SetParent(mCCCBG.transform);
					// The environment model is turned 180 degrees around Y.
					mBG.transform.localEulerAngles = new Vector3(0.0f,180.0f,0.0f);
					Utility.SetLayerAll(mBG, LayerMask.NameToLayer("SpaceModel"));
					GameObject Effect = Loader.Model.CreateInstance("Model/Effect/CCC_Effect");
					Effect.transform.SetParent(mCCCBG.transform);
					Utility.SetLayerAll(Effect, LayerMask.NameToLayer("BgModel"));
					GameObject bg = Loader.Model.CreateInstance ("Model/BG/BG_CCC");
					bg.transform.SetParent (mCCCBG.transform);
					Utility.SetLayerAll (bg, LayerMask.NameToLayer ("BgModel"));
					// The back-layer camera clears only depth while these models are shown; FOUT
					// sets it back to SolidColor before leaving the scene.
					Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.Depth;
				}

				MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);
				MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);
				mRoom.DispStart();

				Loader.AeBinary.Clear();
				Loader.AePlayer.Clear();
				Loader.Prefab.Clear();
				// 画面暗転中ならフェードイン
				if (!mInRoom && !Loader.Screen.IsBusy) {
					Garrimex.Fade.In(0.5f);
				}
				mInRoom = true;
				mStep = STEP.FIN;
			}
			break;

		case STEP.FIN:
			// UpdateStart runs only after the fade and the loading screen are done, so the room
			// starts accepting input on a settled screen.
			if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait) {
				Loader.Screen.Off();
				BgmPlayer.Play("Bgm/bgm001");
				mStep = STEP.MAIN;
				mRoom.UpdateStart();
			}
			break;

		case STEP.MAIN:
			if (!BaseLoader.IsBusy) {
					MainMenu.TEv ev = MainMenu.Tap(true);
					if (ev != null) {
						// The CCC button reopens the top room within this scene instead of
						// reloading the scene.
						if (ev.SceneNext == "CCC") {
							NextRoom = ROOM.CCCTop;
							mRoom.UpdateEnd();
							mStep = STEP.END;
						}
						else if( ev.TouchLayer=="ReturnButton" ){
							// The return button is left to the room; the step does not change
							// here.
							mRoom.ReturnEnd();
						}
						else {
							NextScene = ev.SceneNext;
							mUseLoader = ev.UseLoader;
							// The step comes from the table entry, which is STEP.END for every
							// entry except ReturnButton.
							mStep = (STEP)ev.Parameter;
							mRoom.UpdateEnd();
						}
					}
					else {
						// ChangeRoom holds the room's request as an int; -1 maps to NONE.
						NextRoom = (ROOM)mRoom.ChangeRoom;	// 通常遷移か
						// 保留中のルームがあれば先に遷移する
						if (mRoom == mCCCTop || NextRoom == ROOM.CCCTop) {
							if (NextRoomList.Count > 0) {
								NextRoom = NextRoomList[0];
								NextRoomList.RemoveAt(0);
								mRoom.UpdateEnd();
								mStep = STEP.END;
								// This break leaves the switch, so the checks below do not
								// override the room taken from the list.
								break;
							}
						}
						if (NextRoom != ROOM.NONE) {
							mRoom.UpdateEnd();
							mStep = STEP.END;
						}
						else if (mRoom.IsChangeScene) {
							NextScene = mRoom.ChangeScene;
							mUseLoader = true;
							mStep = STEP.END;
							mRoom.UpdateEnd();
						}
					}
			}
			break;

		case STEP.END:
			// フェードアウト
			if (NextScene != null) {
				// With the loader, the tips screen replaces the plain fade-out.
				if (mUseLoader) {
					Loader.Screen.OnTips(OriginData.GetTips());
				}
				else {
					Garrimex.Fade.Out(0.5f);
				}
			}
			// ロード終了待ち
			if (BaseLoader.IsBusy) {
				// ロード終了待ちをキャンセル
				BaseLoader.Enable = false;
			}
			// FOUT handles the waiting, so END runs for a single frame.
			mStep = STEP.FOUT;
			break;

		case STEP.FOUT:
			// 画面フェードアウト完了
			if (!Garrimex.Fade.Check()) {
				// ロード終了待ち
				if (BaseLoader.IsBusy) {
					// Nothing closes until loading stops, so a room is never closed while its
					// assets are still loading.
					break;
				}
				// Puts the ReturnButton entry back to its table defaults before the room is torn
				// down.
				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				mRoom.DispEnd();
				// シーン遷移
				if (NextScene != null) {
					// Restores the clear flags changed in LOAD before the scene is left.
					Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.SolidColor;
					MainMenu.TEvClear();
					MainMenu.Stop(MainMenu.TYPE.TOP);
					MainMenu.Stop(MainMenu.TYPE.MAIN);
					mRoom.Close();
					mStep = STEP.QUIT;
				}
				// シーン継続
				else if (NextRoom != ROOM.NONE) {
					mRoom.Close();
					// Staying in the scene loops back to INIT, which reuses the background already
					// built.
					mStep = STEP.INIT;
				}
			}
			break;

		case STEP.QUIT:
			Garrimex.SceneManager.LoadScene(NextScene);
			// NONE matches no case, so the scene load is requested only once.
			mStep = STEP.NONE;
			break;
		}
	}

	/// <summary>
	/// キャラのイベント用
	/// </summary>
	public static void CharaEventEnd(string flag_id,string chara_event_id,Action cb)
	{
		// Queues a flag-completion request. On success it stores the flag, applies the reward, and
		// shows a message box with the first item of the reward ID. The box appears once the icon
		// atlas has loaded, and cb runs after the OK tap.
		BaseAPI.AddQueue(()=>{
			WebAPI.Flag.chara_event_complete(flag_id, chara_event_id,()=>{
				UserData.UFlag.Set(BaseAPI.getString(BaseAPI.DATA.FLAG),BaseAPI.getInt(BaseAPI.DATA.STATUS));
				JsonData reward = BaseAPI.getData(BaseAPI.DATA.REWARD);
				string reward_id = BaseAPI.getString(BaseAPI.DATA.REWARD_ID);
				if( reward!=null ){
					Utility.SetRewardData(reward);
				}
				RewardItem reward_item = OriginData.Rewards[reward_id].RewardItems[0];
				MessageBox.Create (MessageBox.STYLE.ICON_OK, false);
				MessageBox.CountText = "×" + reward_item.Num.ToString();
				MessageBox.ItemText = reward_item.Name;
				MessageBox.Text = OriginData.SysTexts["MAIL_DIALOG_TEXT_GET_MES"];
				MessageBox.TapAction = (tap)=>{
					if( tap==MessageBox.TAP.OK ){
						SePlayer.Play("Se/sysse0002");
						MessageBox.Delete ();
						if( cb!=null ){
							cb();
						}
					}
				};
				Loader.Atlas.CreateAsync(reward_item.IconPath, (atlas) => {
					MessageBox.IconTexture = atlas[0];
					MessageBox.Disp(true);
				}, true, true);
			},null);
		});
	}

	/// <summary>
	/// サーバーからCCCのデータを取得する
	/// </summary>
	private void ServerRead_CCC()
	{
		// Sends the same five requests as GetCCCAll through abs_call_apis and applies only those
		// five results, without the extra sections handled there.
		BaseAPI.AddQueue(()=>{
			List<JsonData> tmp = new List<JsonData>();
			JsonData json = new JsonData();
			json["model"] = "Resource";
			json["method"] = "timeover";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Cook";
			json["method"] = "get_cook";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Flag";
			json["method"] = "get_list";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Recipe";
			json["method"] = "check_event_cook_recipe";
			tmp.Add(json);
			json = new JsonData();
			json["model"] = "Challenge";
			json["method"] = "check_challenge_list";
			tmp.Add(json);
			WebAPI.Connection_bind.abs_call_apis (tmp.ToArray(), ()=>{
				UserData.Resource.ServerRead_Recv(BaseAPI.MethodData["Resource_timeover"]);
				UserData.Root.CookingActive.Set(BaseAPI.MethodData["Cook_get_cook"]);
				UserData.UFlag.ServerRead_Recv(BaseAPI.MethodData["Flag_get_list"]);
				UserData.Receip.CheckEventCook_Recv(BaseAPI.MethodData["Recipe_check_event_cook_recipe"]);
				UserData.Quest.ServerRead_Recv(BaseAPI.MethodData["Challenge_check_challenge_list"]);
			},null);
		});
	}

	/// <summary>
	/// 朽ちた乙女がいないか確認
	/// </summary>
	private void CheckDeadGirl( Action<bool> cb )
	{
		// Called directly rather than queued. Each returned entry becomes a HoldGirl stored in
		// UserData, and cb receives true when at least one entry came back.
		WebAPI.Pilot.dead_check_title_to_ccc( ()=>{
			bool dead_flag = BaseAPI.Length>0;
			for (int i = 0; i < BaseAPI.Length; i++) {
				HoldGirl grl = new HoldGirl();
				grl.SetServerData(BaseAPI.MethodData[i]);
				grl.UpdateVGID ();
				UserData.Girls.Set(grl);
			}
			if( cb!=null ){
				cb(dead_flag);
			}
		}, null);
	}

	/// <summary>
	/// バックグラウンド回復
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
	private void OnApplicationPause(bool pauseStatus)
	{
		// Runs only on resume. Touch is blocked, fatigue and resources are refreshed, and touch is
		// re-enabled by an action queued after those calls.
		if (!pauseStatus) {
			//タップ禁止
			Garrimex.Touch.Enable = false;
			//前回データに依存するのは疲労と資源
			UserData.Girls.FatigueUpdate (null);
			UserData.Resource.ServerRead (null);
			BaseAPI.AddQueue(()=>{
				Garrimex.Touch.Enable = true;//上記処理を全て終了したら
			});
		}
	}

	/// <summary>
	/// ティッカーメッセージを取得する
	/// </summary>
	public static void TickerCheck()
	{
		// Queued like the other requests; an empty or null message leaves the ticker unchanged.
		BaseAPI.AddQueue(()=>{
			WebAPI.Ticker.get_ticker(()=>{
				string ticker_message = BaseAPI.getString(BaseAPI.DATA.TICKER_MESSAGE);
				if( ticker_message!=null && ticker_message!=String.Empty ){
					SysWindow.TickerSet(ticker_message);
				}
			},()=>{
			});
		});
	}
#endregion
}
