/*
 * Runs the star lobby scene. A step machine in UpdateMain opens the room named by the static
 * NextRoom, waits for loading and starts its display. It then passes each frame to that room while
 * watching main menu taps and the room's ChangeRoom and ChangeScene requests. A room change closes
 * the current room and loops back to INIT with the new one; a scene change fades or shows the
 * loading screen, stops the menus and loads the next scene. Start also queues a server request
 * that refreshes girls, cooking, notice badges and finished repairs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class StarLobby : Garrimex.BaseScene {
	BaseRoom					mRoom;
	/// <summary>
	/// Set only by the first lobby to start; later instances leave it as it is.
	/// </summary>
	public static StarLobby		Instance;

	[SerializeField]
	Lounge						mLounge;
	[SerializeField]
	Roster						mRoster;
	[SerializeField]
	Dismissal					mDismissal;
	[SerializeField]
	Galley						mGalley;
	[SerializeField]
	TrainingPowerUp				mPowerup;
	[SerializeField]
	TrainingRankUp				mRankup;
	[SerializeField]
	TrainingEvolution			mEvolution;
	[SerializeField]
	GameObject					mBGCamera;

	GameObject					mBG;

	// 更新するシーン
	public enum ROOM {
		/// <summary>
		/// The values match the int ChangeRoom used by rooms, where -1 means no change.
		/// </summary>
		NONE = -1,
		LOUNGE,
		ROSTER,
		DISMISSAL,
		GALLEY,
		POWERUP,
		RANKUP,
		EVOLUTION,
	}
	/// <summary>
	/// Static, so a value set before loading this scene picks the room that opens first.
	/// </summary>
	public static ROOM			NextRoom = ROOM.LOUNGE;

	public static string		NextScene;

	/// <summary>
	/// Steps run in this order: INIT, LOAD, FIN, LOBBY, END, FOUT, then back to INIT for a room
	/// change or on to QUIT for a scene change.
	/// </summary>
	enum STEP {
		NONE,
		INIT,
		LOAD,
		FIN,
		LOBBY,
		END,
		FOUT,
		QUIT,
	}
	STEP						mStep;

	/// <summary>
	/// True shows the loading screen on a scene change; false uses a half-second fade instead.
	/// </summary>
	public bool					UseLoader;

	//--------------------------------------


	static MainMenu.TEv[]		sTouchEv = new MainMenu.TEv[] {
		// メインメニュー 右側固定
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "ReturnButton",         null,			0, false,  false, false),
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "CccButton",            "CCC",             5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "MenuButton",           "SubMenu",         5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "MenuMessage",          "Mail",            5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "ResourceButton",       "Shop",            5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,  "StarBadgeButton",      "StarBadgeShop",   5,  true,   true,  true),

		// メインメニュー 下側
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton",           "Shop",            5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton",         "Sortie",          5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton",           "Team",            5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton",        "Factory",         5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton",      "StarLobby",       5,  true,  false,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton",          "Gacha",           5,  true,   true,  true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton",          "Quest",           5,  true,   true,  true),
	};

	//--------------------------------------

	//******************************
	// 開始
	//******************************
	void Start() {
		// インスタンス作成
		if (Instance == null) {
			Instance = this;
		}

		// シーンと状態
		mStep = STEP.INIT;
		// Cleared so a value left from an earlier visit does not trigger a scene change.
		NextScene = null;
		UseLoader = true;

		// シーン状態
		if (NextRoom == ROOM.NONE) {
			// A NONE left by the previous visit falls back to the lounge.
			NextRoom = ROOM.LOUNGE;
		}

		// Lobby連携
		GetLobbyAll();

		//---

		// メニュー
		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		MainMenu.TEvSet(sTouchEv);

		// リソース ロード
		Loader.Atlas.CreateAsync("Atlas/StarLobby");
		Loader.Model.CreateAsync("Model/BG/BG_Lobby",  (a)=>{
			GameObject	lobby = Loader.Model.CreateInstance("Model/BG/BG_Lobby");
			Dalrenex.Utility.SetLayerAll(lobby, LayerMask.NameToLayer("SpaceModel"));
		});
		Loader.Model.CreateAsync("Model/Env/StarLobby01",  (a)=>{
			mBG = Loader.Model.CreateInstance("Model/Env/StarLobby01");
			Dalrenex.Utility.SetLayerAll(mBG, LayerMask.NameToLayer("BgModel"));
			// The environment light affects only objects on the background model's own layer.
			mBG.GetComponentInChildren<Light>().cullingMask = 1 << mBG.layer;
		});

		// Bloom
		if (UserData.Option.BloomOff) {
			UnityStandardAssets.ImageEffects.Bloom bloom = mBGCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>();
			if (bloom != null) {
				bloom.enabled = false;
			}
		}
	}

	// Lobby情報通信
	void GetLobbyAll() {
		BaseAPI.AddQueue (() => {
			List<int>	girl_ids = new List<int>();

			foreach(HoldGirl girl in UserData.Girls.Holder.Values){
				if (girl == null) continue;

				// Only girls with a positive DUID whose data is not fully read are sent; for
				// example, DUIDs 12 and 0 give [12].
				if (0 < girl.DUID && ! girl.IsReadAll) {
					girl_ids.Add (girl.DUID);
				}
			}
			WebAPI.Connection_bind.lobby_all(girl_ids.ToArray(), () => {
				UserData.Girls.UpdateTime = 0;

				JsonData	timeover = BaseAPI.getData(BaseAPI.DATA.TIMEOVER);
				// Each timeover entry updates that girl's fatigue.
				for (int i = 0; i < timeover.Count; i++) {
					int id = BaseAPI.getInt(timeover, i, BaseAPI.DATA.ID);
					UserData.Girls.Holder[id].Fatigue = BaseAPI.getInt(timeover, i, BaseAPI.DATA.FATIGUE);
				}

				// 情報更新（１人はあってなくても）
				if (girl_ids.Count > 0) {
					JsonData	gdata = BaseAPI.getData(BaseAPI.DATA.GIRL_DATA);
					for (int i = 0; i < gdata.Count; i++) {
						int		id = BaseAPI.getInt(gdata, i, BaseAPI.DATA.ID);
						HoldGirl	girl = UserData.Girls.Holder[id];

						girl.SetServerData(gdata[i]);
					}
				}

				// 調理
				JsonData	cook = BaseAPI.getData(BaseAPI.DATA.GET_COOK);
				UserData.Root.CookingActive.Set(cook);

				// 通知
				JsonData	notice = BaseAPI.getData(BaseAPI.DATA.NOTICE_CHECK_APIS);
				// A notice value of 1 turns a menu badge on; any other value turns it off.
				MainMenu.TEvPush("GachaButton", 			BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_OBSERVE) == 1 ? true :false);
				MainMenu.TEvPush("QuestButton",				BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_CHALLENGE) == 1 ? true :false);
				MainMenu.TEvPush("MenuButton",				BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_FRIEND_REQUEST) == 1 ? true :false);
				MainMenu.TEvPush("MenuMessage",				BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_MAIL) == 1 ? true :false);
				MainMenu.TEvPush("FactoryButton",			BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_REPAIR) == 1 ? true :false);
				CCCTop.EventCheck =							BaseAPI.getInt(notice, BaseAPI.DATA.NOTICE_EVENT) == 1 ? true :false;

				// 修復完了
				int[]		list = BaseAPI.getIntArray(notice, BaseAPI.DATA.REPAIR_COMPLETE);
				// Robots whose repair finished are restored to full HP and switched from repair to
				// auto repair.
				if (list != null) {
					for (int i = 0; i < list.Length; i++) {
						HoldRobot	robot = UserData.Robots[list[i]];
						robot.Repair(robot.HpMax);
						robot.IsRepair = false;
						robot.IsAutoRepair = true;
					}
				}
			}, () => {
			});
		});
	}

	// 終了
	public override void OnDestroy() {
		// Releases the lobby atlas and both background models loaded in Start.
		Loader.Atlas.Clear("Atlas/StarLobby");
		Loader.Model.Clear("Model/BG/BG_Lobby");
		Loader.Model.Clear("Model/Env/StarLobby01");
		BaseLoader.ClearAll(true);
		base.OnDestroy();
	}

	//******************************
	// メインループ
	//******************************
	public override void UpdateMain() {
		switch(mStep) {
		case STEP.INIT:
			// 画面クリア処理
			Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.Depth;

			// ルーム開始
			switch (NextRoom) {
			case ROOM.LOUNGE:
				mRoom = mLounge;
				break;
			case ROOM.ROSTER:
				mRoom = mRoster;
				break;
			case ROOM.DISMISSAL:
				mRoom = mDismissal;
				break;
			case ROOM.GALLEY:
				mRoom = mGalley;
				break;
			case ROOM.POWERUP:
				mRoom = mPowerup;
				break;
			case ROOM.RANKUP:
				mRoom = mRankup;
				break;
			case ROOM.EVOLUTION:
				mRoom = mEvolution;
				break;
			// Unknown values leave the previous room in place.
			default:
				break;
			}
			// Reset so the LOBBY step can tell a new request from this one.
			NextRoom = ROOM.NONE;

			mRoom.Open();
			mStep = STEP.LOAD;
			break;

		case STEP.LOAD:
			// The room's display starts only when loading has finished and the connecting icon is
			// gone.
			if ( ! BaseLoader.IsBusy) {
				if ( ! ConnectingIcon.IsActive) {
					BaseLoader.Complete();
					MainMenu.Play(
						MainMenu.TYPE.TOP,Garrimex.Layer.FRONT);
					MainMenu.Play(
						MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);
					mRoom.DispStart();

					// With the loader, the loading screen covers the start; without it, the screen
					// fades in.
					if ( ! UseLoader) {
						Garrimex.Fade.In(0.5f);
					}

					mStep = STEP.FIN;
				}
			}
			break;

		case STEP.FIN:
			// Room updates start only after any fade ends and the loading screen allows closing.
			if ( ! Garrimex.Fade.Check()) {
				if ( ! Loader.Screen.IsWait) {
					Loader.Screen.Off();
					mRoom.UpdateStart();
					mStep = STEP.LOBBY;
				}
			}
			break;

		case STEP.LOBBY:
			{
				MainMenu.TEv tv = MainMenu.Tap(true);
				if (tv != null) {
					// シーン遷移
					if (tv.SceneNext == "StarLobby") {
						NextRoom = ROOM.LOUNGE;
						mRoom.UpdateEnd();
						mStep = STEP.END;
					} else {
						if (tv.TouchLayer == "ReturnButton") {
							// Return is passed to the room, which decides what it means.
							mRoom.ReturnEnd();
						} else {
							NextScene = tv.SceneNext;
							UseLoader = tv.UseLoader;
							// The entry's parameter is cast to a step: 5 gives STEP.END.
							mStep = (STEP)tv.Parameter;
							mRoom.UpdateEnd();
						}
					}
				} else {
					// シーン遷移
					NextScene = mRoom.ChangeScene;
					// A room with ChangeRoom -1 and no ChangeScene keeps the lobby in this step.
					NextRoom = (ROOM)mRoom.ChangeRoom;
					if ((NextRoom != ROOM.NONE) || ( ! string.IsNullOrEmpty(NextScene))) {
						mRoom.UpdateEnd();
						mStep = STEP.END;
					}
				}
			}
			break;
		case STEP.END:
			// Fade out or tips only on a scene change; a room change skips them.
			if (NextScene != null) {
				if (UseLoader) {
					Loader.Screen.OnTips(OriginData.GetTips());
				} else {
					Garrimex.Fade.Out(0.5f);
				}
			}
			if (BaseLoader.IsBusy) {
				BaseLoader.Enable = false;
			}

			mStep = STEP.FOUT;
			break;

		case STEP.FOUT:
			if ( ! Garrimex.Fade.Check()) {
				// The room is not ended until the loader goes idle.
				if (BaseLoader.IsBusy) {
					break;
				}

				// The return button is reset before the room's display ends.
				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
				mRoom.DispEnd();
				// A scene change wins over a room change; if neither is set, the step stays in
				// FOUT.
				if (NextScene != null) {
					MainMenu.TEvClear();
					MainMenu.Stop(MainMenu.TYPE.TOP);
					MainMenu.Stop(MainMenu.TYPE.MAIN);
					mRoom.Close();

					// 画面クリア処理
					Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.SolidColor;

					mStep = STEP.QUIT;
				} else if (NextRoom != ROOM.NONE) {
					mRoom.Close();

					// The room is closed here, and INIT opens the one in NextRoom.
					mStep = STEP.INIT;
				}
			}
			break;

		case STEP.QUIT:
			Garrimex.SceneManager.LoadScene(NextScene);
			// NONE falls to the default case, so nothing runs after the load is requested.
			mStep = STEP.NONE;
			break;

		default:
			break;
		}
	}

	// シーン切り替え
	public void ChangeScene(string _nextScene, bool _useLoader) {
		// Lets code outside the step machine start a scene change; it jumps straight to END from
		// any step.
		NextScene = _nextScene;
		UseLoader = _useLoader;
		mStep = STEP.END;
		mRoom.UpdateEnd();
	}
}
