/*
 * Drives one room through a step machine. CHECK loads models and menus once the API is idle, INIT
 * picks and opens the room, LOAD builds the background and starts the room's display, FIN waits
 * for the fade, and MAIN polls menu taps and the room's requests. END, FOUT and QUIT fade out and
 * then either reopen a room or load another scene. Static properties hold the event data returned
 * by the server calls and are shared with the room; EntryCheck sends Prefix, which HoldingCheck
 * sets. The static NextRoom, FadeFlag and mUseLoader let code outside this scene steer the next
 * transition.
 */
using UnityEngine;
using System;

public class SystemEvent : Garrimex.BaseScene
{
	// ページバリエーション
	public enum ROOM
	{
		NONE = -1,
		StarGazer,
	}

	public enum STEP
	{
		NONE,
		CHECK,
		INIT,
		LOAD,
		FIN,
		MAIN,
		END,
		FOUT,
		QUIT,
	}

	// 使用中のページ
	private BaseRoom mRoom;
	/// <summary>
	/// The only room; INIT assigns it to mRoom.
	/// </summary>
	[SerializeField]
	private StarGazerEvent mStarGazerEvent;

	// CCC
	[SerializeField]
	private GameObject mCCCBG = null;
	/// <summary>
	/// Set when LOAD first builds the background; a later room change passes through LOAD again,
	/// and the non-null value stops the models from being created twice.
	/// </summary>
	private GameObject mBG = null;

	// モデルデータ
	private string[] mModel =
	{
		"Model/Env/CCC01",
		"Model/Effect/CCC_Effect",
		"Model/BG/BG_CCC",
	};

	/// <summary>
	/// Static, so it survives scene loads; Start turns NONE back into StarGazer.
	/// </summary>
	public static ROOM NextRoom = ROOM.StarGazer;
	public static string NextScene = null;
	public static bool FadeFlag = false;
	public STEP mStep = STEP.CHECK;
	/// <summary>
	/// In END, true shows the loader screen with tips, and false uses a fade.
	/// </summary>
	public static bool mUseLoader = false;

	/// <summary>
	/// Makes LOAD fade in only on the first room of this scene.
	/// </summary>
	private bool mInRoom = false;

	/// <summary>
	/// Each entry maps a menu layer to a target scene, a step and three flags. ReturnButton has no
	/// scene, and MAIN handles it separately; every other entry ends with END.
	/// </summary>
	private static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
	{
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton", null,      (int)STEP.NONE, false, false, false),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton",    "CCC",     (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton",   "SubMenu", (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage",  "Mail",    (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop",  (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop",  (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton",  "Shop",    (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton","Sortie",  (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton",  "Team",    (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton",  "Gacha",  (int)STEP.END, true,  true,  true ),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest",   (int)STEP.END, true,  true,  true ),
	};

	#region Server Param
	/// <summary>
	/// Zero-based here, while the server's value is one-based: EntryCheck subtracts 1 and
	/// ChangeDifficulty adds 1.
	/// </summary>
	public static int Difficulty { get; set; }
	public static int DifficultyMax { get; private set; }
	public static string Prefix { get; private set; }
	public static string ItemID { get; private set; }
	public static bool Holding { get; private set; }
	public static bool Join { get; set; }
	public static int HoldingTimeMinutes { get; private set; }
	public static bool SelectGirls { get; private set; }
	public static string Girls { get; private set; }
	public static string BigBanner { get; private set; }
	public static string MiniBanner { get; private set; }
	public static string Text { get; private set; }
	#endregion

	/// <summary>
	/// Resets the per-scene statics left by an earlier visit.
	/// </summary>
	private void Start()
	{
		mStep = STEP.CHECK;
		NextScene = null;
		mUseLoader = false;
		mInRoom = false;
		FadeFlag = false;

		if (NextRoom == ROOM.NONE)
			NextRoom = ROOM.StarGazer;
	}

	/// <summary>
	/// Releases the three models listed in mModel and everything BaseLoader holds before the base
	/// cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		for (int i = 0; i < mModel.Length; ++i)
			Loader.Model.Clear(mModel[i]);

		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		switch (mStep)
		{
			case STEP.CHECK:
				// Waits for the API queue to go idle so the menus and models load after any
				// pending request.
				if (!BaseAPI.IsBusy)
				{
					// モデルダウンロード
					for (int i = 0; i < mModel.Length; ++i)
						Loader.Model.CreateAsync(mModel[i]);

					// メニュー
					MainMenu.Load(MainMenu.TYPE.TOP,  "Ae/Menu_Top", "Atlas/Menu_Top");
					MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");

					MainMenu.TEvSet(sTouchEv);

					mStep = STEP.INIT;
				}
				break;

			case STEP.INIT:
				switch (NextRoom)
				{
					case ROOM.StarGazer: mRoom = mStarGazerEvent; break;
				}

				// Reset to NONE so MAIN can detect a new room request from ChangeRoom.
				NextRoom = ROOM.NONE;
				mRoom.Open();

				MainMenu.CheckNotice();

				mStep = STEP.LOAD;
				break;

			case STEP.LOAD:
				// Waits for every load and for the connecting icon before the room's DispStart,
				// which needs its resources.
				if (!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					BaseLoader.Complete();

					if (mBG == null)
					{
						mBG = Loader.Model.CreateInstance("Model/Env/CCC01");
						mBG.transform.SetParent(mCCCBG.transform);
						mBG.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
						Dalrenex.Utility.SetLayerAll(mBG, LayerMask.NameToLayer("SpaceModel"));

						GameObject eff = Loader.Model.CreateInstance("Model/Effect/CCC_Effect");
						eff.transform.SetParent(mCCCBG.transform);
						Dalrenex.Utility.SetLayerAll(eff, LayerMask.NameToLayer("BgModel"));

						GameObject cur = Loader.Model.CreateInstance("Model/BG/BG_CCC");
						cur.transform.SetParent(mCCCBG.transform);
						Dalrenex.Utility.SetLayerAll(cur, LayerMask.NameToLayer("BgModel"));

						// The back camera clears only depth while the background is up; FOUT
						// restores SolidColor before leaving the scene.
						Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.Depth;
					}

					MainMenu.Play(MainMenu.TYPE.TOP,  Garrimex.Layer.FRONT);
					MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);

					mRoom.DispStart();

					// Clears these loader caches after DispStart has used them.
					Loader.AeBinary.Clear(true);
					Loader.AePlayer.Clear();
					Loader.Prefab.Clear(true);

					if (!mInRoom && !Loader.Screen.IsBusy)
					{
						Garrimex.Fade.In(0.5f);
					}
					mInRoom = true;

					mStep = STEP.FIN;
				}
				break;

			case STEP.FIN:
				// Starts the room only after the fade and the loader screen have finished.
				if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
				{
					Loader.Screen.Off();
					BgmPlayer.Play("Bgm/bgm001", 0.5f, true);
					mRoom.UpdateStart();

					mStep = STEP.MAIN;
				}
				break;

			case STEP.MAIN:
				if (!BaseLoader.IsBusy)
				{
					MainMenu.TEv touch = MainMenu.Tap(true);
					if (touch != null)
					{
						if (touch.TouchLayer == "ReturnButton")
						{
							mRoom.ReturnEnd();
						}
						else
						{
							NextScene = touch.SceneNext;
							mUseLoader = touch.UseLoader;
							// Parameter holds a STEP value, which is END for every entry that can
							// reach this branch.
							mStep = (STEP)touch.Parameter;

							mRoom.UpdateEnd();
						}
					}
					else
					{
						// The room's ChangeRoom of -1 casts to NONE.
						NextRoom = (ROOM)mRoom.ChangeRoom;
						if (NextRoom != ROOM.NONE)
						{
							mRoom.UpdateEnd();
							mStep = STEP.END;
						}
						else if (mRoom.IsChangeScene)
						{
							NextScene = mRoom.ChangeScene;
							mStep = STEP.END;
							mRoom.UpdateEnd();
						}
					}
				}
				break;

			case STEP.END:
				// A room change without a scene skips both the fade and the tips; FadeFlag is
				// consumed here so it applies to one transition only.
				if (NextScene != null)
				{
					if (mUseLoader)
						Loader.Screen.OnTips(OriginData.GetTips());
					else if (!FadeFlag)
						Garrimex.Fade.Out(0.5f);
					FadeFlag = false;
				}
				// Disables BaseLoader while it is still busy, and FOUT waits until it is idle.
				if (BaseLoader.IsBusy)
					BaseLoader.Enable = false;

				mStep = STEP.FOUT;
				break;

			case STEP.FOUT:
				if (!Garrimex.Fade.Check())
				{
					if (BaseLoader.IsBusy) break;
					MainMenu.TEvParam("ReturnButton", null, (int)STEP.NONE, false, false, false);

					mRoom.DispEnd();

					// A scene change tears down the menus and the room before QUIT; a room change
					// closes the room and goes back to INIT.
					if (NextScene != null)
					{
						Garrimex.Graphic.GetLayer(Garrimex.Layer.BACK).Camera.clearFlags = CameraClearFlags.SolidColor;

						MainMenu.TEvClear();

						MainMenu.Stop(MainMenu.TYPE.TOP);
						MainMenu.Stop(MainMenu.TYPE.MAIN);

						mRoom.Close();
						mStep = STEP.QUIT;
					}
					else if (NextRoom != ROOM.NONE)
					{
						mRoom.Close();
						mStep = STEP.INIT;
					}
				}
				break;

			case STEP.QUIT:
				// Loads the next scene and parks the machine in NONE.
				Garrimex.SceneManager.LoadScene(NextScene);
				mStep = STEP.NONE;
				break;
		}
	}

	#region Server Commnucation
	/// <summary>
	/// Queues check_now_event; on success, the fields are updated only when an event is held. The
	/// failure path passes false and leaves the earlier values in place. SelectGirls is cleared
	/// first, so it stays false unless this check sets it.
	/// </summary>
	public static void HoldingCheck(Action<bool> cb, string _event_prefix = null)
	{
		SelectGirls = false;

		// サーバーに星降りイベント中かどうかを聞く
		BaseAPI.AddQueue(() => {
			WebAPI.System_event.check_now_event(() => {
				Holding = BaseAPI.getInt(BaseAPI.DATA.SUCCESS) == 1;
				if (Holding)
				{
					Prefix = BaseAPI.getString(BaseAPI.DATA.EVENT_PREFIX);
					//個別選抜開催確認をするためにjson情報をチェック
					SelectGirls = !(BaseAPI.getString(BaseAPI.DATA.GIRLS) == "NONE");
					if (SelectGirls)
						Girls = BaseAPI.getString(BaseAPI.DATA.GIRLS);

					ItemID = BaseAPI.getString(BaseAPI.DATA.ITEM_ID);
					BigBanner = BaseAPI.getString(BaseAPI.DATA.BIG_BANNER);
					MiniBanner = BaseAPI.getString(BaseAPI.DATA.MINI_BANNER);
					Text = BaseAPI.getString(BaseAPI.DATA.TEXT);
					DifficultyMax = BaseAPI.getInt(BaseAPI.DATA.DIFFICULTY_MAX);
				}

				if (cb != null)
					cb(Holding);
			}, () => {
				if (cb != null)
					cb(false);
			}, _event_prefix);
		});
	}

	/// <summary>
	/// Queues check_entry for the current Prefix; Join, the time and the difficulty are updated
	/// only on success.
	/// </summary>
	public static void EntryCheck(Action<bool> cb)
	{
		// サーバーに星降りイベントに参加しているかどうかを聞く
		BaseAPI.AddQueue(() => {
			WebAPI.System_event.check_entry(Prefix, () => {
				Join = BaseAPI.getInt(BaseAPI.DATA.SUCCESS) == 1;

				string time = BaseAPI.getString(BaseAPI.DATA.TIME);
				int min = 0;
				// If the time does not parse, the previous HoldingTimeMinutes is kept.
				if (int.TryParse(time, out min)) {
					HoldingTimeMinutes = min;
				}

				if (Join)
				{
					Prefix = BaseAPI.getString(BaseAPI.DATA.EVENT_PREFIX);
					// Converts to zero-based, so a server value of 1 becomes 0; a player who has
					// not joined gets 0.
					Difficulty = BaseAPI.getInt(BaseAPI.DATA.DIFFICULTY) - 1;
				} else {
					Difficulty = 0;
				}

				if (cb != null)
					cb(Join);
			}, () => {
				if (cb != null)
					cb(false);
			});
		});
	}

	/// <summary>
	/// Skips the request when the value is unchanged; otherwise it stores the value at once and
	/// queues the update with a one-based difficulty and an empty success callback.
	/// </summary>
	public static void ChangeDifficulty(int dif)
	{
		if (dif == Difficulty)
			return;

		Difficulty = dif;

		BaseAPI.AddQueue(() => {
			WebAPI.System_event.change_difficulty(Prefix, Difficulty + 1, () => { }, null);
		});
	}
	#endregion
}
