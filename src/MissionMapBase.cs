/*
 * Drives the mission-map scene as a per-frame state machine that hosts one room at a time, chosen
 * from the ROOM values, and swaps rooms with a transition suited to each. Start picks a first-load
 * routine from LoaderMode, and UpdateMain calls it every frame in INIT_LOAD until it opens the
 * first room and moves to FIN. After that the cycle is INIT, LOAD, FIN, ROOM_UPDATE, END, then
 * FOUT, which returns to INIT for a room change or goes to QUIT for a scene change. Rooms report
 * what comes next through ChangeRoom and ChangeScene, and they share loaded assets through the
 * static Data.
 */
using UnityEngine;

public class MissionMapBase : Garrimex.BaseScene
{
	/// <summary>
	/// A null or empty value means no scene change is pending. STEP.END and STEP.FOUT test for null
	/// or empty, so only a non-empty string counts as a scene change.
	/// </summary>
	public static string NextScene = string.Empty;

	/// <summary>
	/// LoadRoom picks one of these room components and calls Open on it, so each one that can be
	/// requested must be assigned in the scene.
	/// </summary>
	[SerializeField] MissionMap mMissionMap;
	[SerializeField] BattleRoom mBattle;
	[SerializeField] BattleResult mBattleResult;
	[SerializeField] GetStarGirlRoom mGetStarGirl;
	[SerializeField] ReturnEarth mReturnEarth;
	[SerializeField] MissionMapScriptEvent mMissionMapScriptEvent;
	[SerializeField] GameObject mBattleCamera;

	/// <summary>
	/// Rooms reach this through the static Data property. Start recreates it and OnDestroy deletes
	/// it and sets it to null.
	/// </summary>
	static MissionMapData data;
	public static MissionMapData Data { get { return data; } }
	/// <summary>
	/// Holds the name of the room LoadRoom last opened, taken before NextRoom is reset to NONE.
	/// </summary>
	public static string NextRoomName;

	public static string MapNo = string.Empty;
	/// <summary>
	/// Holds the room for the next LoadRoom, with NONE meaning no room change is pending.
	/// ROOM_UPDATE overwrites it every frame from the current room's ChangeRoom.
	/// </summary>
	public static ROOM NextRoom = ROOM.NONE;

	public static bool IsMapClear = false;

	/// <summary>
	/// Values 0 to 5 index TransTable and are matched in LoadRoom, so a new room needs an entry in
	/// both places.
	/// </summary>
	public enum ROOM
	{
		NONE = -1,
		MISSION_MAP,
		BATTLE,
		BATTLE_RESULT,
		GET_STARGIRL,
		RETURN_EARTH,
        SCRIPT_EVENT,
		MAX,
	};

	BaseRoom mRoom;

	enum STEP
	{
		NONE = 0,
		INIT_LOAD,
		INIT,
		LOAD,
		LOAD_END,
		FIN,
		ROOM_UPDATE,
		END,
		FOUT,
		QUIT,
	};
	STEP mStep = STEP.NONE;

	public static LOAD_MODE LoaderMode = LOAD_MODE.NONE;
	bool mUseLoader;
	TeamData mBattleTeam;
	public enum LOAD_MODE
	{
		NONE = -1,
		SORTIE,
		WARP_TO_MAP,
		WARP_TO_BATTLE,
	}

	/// <summary>
	/// The first-load routine that INIT_LOAD calls once per frame. Each routine advances mSubState,
	/// and its last state sets this back to null and moves mStep to FIN itself.
	/// </summary>
	private System.Action mUpdateLoader;

	/// <summary>
	/// Sub-step counter for the active first-load routine. Only Start resets it, so each scene
	/// instance runs a single loader.
	/// </summary>
	int mSubState;

	GameObject mCommonEnv;
	CinemaPlayer mWarp;

	enum TRANS_MODE
	{
		NONE = -1,
		LOADER_SCREEN,
		FADE,
		WARP,
		SORTIE,
		EVENT,
	};
	/// <summary>
	/// Holds the transition used to enter the current room, which decides what LOAD starts and what
	/// FIN waits for. LoadWarpToMapFirst never sets it, so on that path it keeps the enum default
	/// 0, which is LOADER_SCREEN.
	/// </summary>
	TRANS_MODE mTransMode;

	// 部屋ごとの遷移方法
	readonly TRANS_MODE[] TransTable = {
		TRANS_MODE.LOADER_SCREEN,
		TRANS_MODE.WARP,
		TRANS_MODE.FADE,
		TRANS_MODE.FADE,
		TRANS_MODE.FADE,
		TRANS_MODE.EVENT,
	};

	Garrimex.AePlayer mAeMission;

	/// <summary>
	/// Resets the static hand-off values and builds the battle team before choosing a loader,
	/// because every loader reads mBattleTeam and MapNo.
	/// </summary>
	void Start() {
		mRoom = null;
		NextScene = null;
		mUseLoader = true;
		mUpdateLoader = null;	// nullだったらロード処理はしない
		NextRoom = ROOM.NONE;
		mSubState = 0;

        data = new MissionMapData();

        IsMapClear = false;

        UserData.Strategy.SetupBattleTeam();
              
        mBattleTeam = UserData.Strategy.BattleTeam;

        MapNo = UserData.Strategy.MapNo;

		mStep = STEP.INIT_LOAD;

		// 初期ロード（遷移時に応じたロードに切り変える）
		switch (LoaderMode)
		{
			case LOAD_MODE.SORTIE:
				mUpdateLoader = LoadMissionMapFirst;
				NextRoom = ROOM.MISSION_MAP;
				break;
			case LOAD_MODE.WARP_TO_MAP:
				mUpdateLoader = LoadWarpToMapFirst;
				NextRoom = ROOM.MISSION_MAP;
				break;
			case LOAD_MODE.WARP_TO_BATTLE:
				mUpdateLoader = LoadWarpToBattleFirst;
				NextRoom = ROOM.BATTLE;
				break;
			// LOAD_MODE.NONE and any other unmatched value fall back to the warp-to-map loader and
			// the map room.
			default:
				mUpdateLoader = LoadWarpToMapFirst;
				NextRoom = ROOM.MISSION_MAP;
				break;
		}

		if(UserData.Option.BloomOff)
		{
			mBattleCamera.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>().enabled = false;
		}
	}

	/// <summary>
	/// Releases the scene's own instances and the shared data first, then empties the model cache
	/// and all loaders.
	/// </summary>
	public override void OnDestroy() {
		if(mCommonEnv != null)
		{
			GameObject.Destroy(mCommonEnv);
			mCommonEnv = null;
		}
		if(mWarp != null)
		{
			mWarp.Delete();
			mWarp = null;
		}
		if(data != null)
		{
			data.Delete();
			data = null;
		}
		if(mAeMission != null)
		{
			mAeMission.Delete();
			mAeMission = null;
		}

		Loader.Model.Clear(false);

		BaseLoader.ClearAll();

		base.OnDestroy();
	}

	// ミッションマップの開始
	public override void UpdateMain() {
		// The step machine runs once per frame. Each step either waits for a condition or does
		// one-shot work and advances.
		switch (mStep) {
			case STEP.INIT_LOAD:		// ロード初回（暗転中）
				if (mUpdateLoader != null) {
					// The routine leaves INIT_LOAD on its own by setting mStep to FIN. The else
					// branch only catches a null routine.
					mUpdateLoader();
				}
				else {
					mStep = STEP.FIN;
				}
				break;
			case STEP.INIT:				// 部屋の初期化（暗転中）
				// Opens the room in NextRoom, which FOUT left pending, and starts its resource
				// loads.
				LoadRoom();
				mStep = STEP.LOAD;
				break;
			case STEP.LOAD:				// ロード中
				// DispStart runs only after every async load and the connecting icon have
				// finished.
				if (!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					BaseLoader.Complete ();
					mRoom.DispStart();

					Loader.AeBinary.Clear(true);
					Loader.AePlayer.Clear();

					// SORTIE and EVENT start no incoming transition here, and LOADER_SCREEN keeps
					// the loader screen up until FIN.
					switch(mTransMode)
					{
						case TRANS_MODE.LOADER_SCREEN:
							break;
						case TRANS_MODE.WARP:
							mWarp.Stop();
							TransSingle.Trans.In(CinemaDirector.Transition.Mode.WHITE_FADE);
							break;
						case TRANS_MODE.FADE:
							Garrimex.Fade.In(0.5f);
							break;
					}
                    mStep = STEP.FIN;
                }
                break;
			case STEP.FIN:
				// FIN waits for whatever covers the screen to finish, then starts the room's
				// update. EVENT starts at once.
				switch(mTransMode)
				{
					case TRANS_MODE.LOADER_SCREEN:
						if(!Loader.Screen.IsWait)
						{
							Loader.Screen.Off();
							mRoom.UpdateStart();
							mStep = STEP.ROOM_UPDATE;
						}
						break;
					case TRANS_MODE.WARP:
						if(TransSingle.Trans.IsLoop)
						{
							Loader.Screen.Off();
							mCommonEnv.SetActive(false);
							mRoom.UpdateStart();
							mStep = STEP.ROOM_UPDATE;
						}
						break;
					case TRANS_MODE.FADE:
						if(!Garrimex.Fade.Check())
						{
							mRoom.UpdateStart();
							mStep = STEP.ROOM_UPDATE;
						}
						break;
					case TRANS_MODE.SORTIE:
						if(!Loader.Screen.IsWait)
						{
							Loader.Screen.Off();

							// The sortie path starts by removing the lead unit's robot instance if
							// one was created. The lead unit is always registered by
							// LoadMissionMapFirst, so the lookup finds its key.
							if(data.Robots[mBattleTeam.Unit[0]] != null)
							{
								GameObject.Destroy(data.Robots[mBattleTeam.Unit[0]]);
								data.Robots[mBattleTeam.Unit[0]] = null;
							}

							mRoom.UpdateStart();
							mStep = STEP.ROOM_UPDATE;
						}
						break;
					case TRANS_MODE.EVENT:
						mRoom.UpdateStart();
						mStep = STEP.ROOM_UPDATE;
						break;
				}
                break;
			case STEP.ROOM_UPDATE:		// 各部屋の更新
				// Both values are polled from the room every frame. Either a non-empty scene name
				// or any room other than NONE ends the room.
				NextScene = mRoom.ChangeScene;
				NextRoom = (ROOM)mRoom.ChangeRoom;

				if (NextRoom != ROOM.NONE || !string.IsNullOrEmpty (NextScene)) {
					mRoom.UpdateEnd ();
					mStep = STEP.END;
				}
			break;
			case STEP.END:				// 終了処理
			{
				if (!string.IsNullOrEmpty(NextScene))	// シーン遷移
				{
					// Only Start sets mUseLoader, to true, so a scene change here shows the tips
					// loader screen.
					if( mUseLoader )
						Loader.Screen.OnTips( OriginData.GetTips() );
					else
						Garrimex.Fade.Out(.5f);
				}
				else if (NextRoom != ROOM.NONE)	// 部屋遷移
				{
					// TransTable is indexed by room value. For example, BATTLE (1) maps to WARP,
					// BATTLE_RESULT (2) to FADE and SCRIPT_EVENT (5) to EVENT. Only values 0 to 5
					// have entries, which END meets because it runs only when NextRoom is not
					// NONE.
					mTransMode = TransTable[(int)NextRoom];
					switch(mTransMode)
					{
						case TRANS_MODE.LOADER_SCREEN:
							Loader.Screen.OnTips(OriginData.GetTips());
							break;
						case TRANS_MODE.WARP:
							Loader.Screen.Off();
							TransSingle.Trans.Out();
							mWarp.Play();
							mCommonEnv.SetActive(true);
							break;
						case TRANS_MODE.FADE:
							Garrimex.Fade.Out(0.5f);
							break;
						case TRANS_MODE.EVENT:
							Loader.Screen.OnTips(OriginData.GetTips());
							break;
					}
				}

                mStep = STEP.FOUT;
            }
            break;
			case STEP.FOUT:				// 終了処理中（暗転中）
			{
				// FOUT waits for both the fade and the loaders to finish before the room's display
				// is ended.
				if (Garrimex.Fade.Check())
					break;

				if (BaseLoader.IsBusy)
					break;

				mRoom.DispEnd();

				// A scene change takes precedence over a pending room, and BGM is faded out only
				// when leaving the scene.
				if (!string.IsNullOrEmpty(NextScene)) {
					mRoom.Close ();
					BgmPlayer.Stop (1f);

					mStep = STEP.QUIT;
				} else if (NextRoom != ROOM.NONE) {
                    mRoom.Close();
                    mStep = STEP.INIT;
				}
            }
            break;
			case STEP.QUIT:				// シーン終了直前
				// Switches to NONE right after the load request, so the request is issued only
				// once.
				Garrimex.SceneManager.LoadScene(NextScene);
				mStep = STEP.NONE;
				break;
		}

		// The mission-start banner exists only during LoadMissionMapFirst. It is drawn every frame
		// on the main layer regardless of step.
		if(mAeMission != null)
		{
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			mAeMission.Disp();
		}

	}

	// 部屋の作成と、破棄
	public void LoadRoom() {
		// An unmatched value, NONE included, keeps the previous mRoom, which is then opened again.
		switch (NextRoom) {
		case ROOM.MISSION_MAP:			// ミッションマップ
			mRoom = mMissionMap;
			break;
		case ROOM.BATTLE:				// バトル
			mRoom = mBattle;
			break;
		case ROOM.BATTLE_RESULT:		// バトルリザルト
			mRoom = mBattleResult;
			break;
		case ROOM.GET_STARGIRL:			// 星娘取得
			mRoom = mGetStarGirl;
			break;
		case ROOM.RETURN_EARTH:			// 地球帰還
			mRoom = mReturnEarth;
			break;
        case ROOM.SCRIPT_EVENT:         // スクリプトイベント
            mRoom = mMissionMapScriptEvent;
            break;
        default:
			break;
		}

		// The request is consumed here, so NextRoom reads NONE until the room sets a new
		// ChangeRoom.
		NextRoomName = NextRoom.ToString();
		NextRoom = ROOM.NONE;

		mRoom.Open();
	}

	public void LoadMissionMapFirst()
	{
		// Sortie entry: load the data, show the mission banner with voice, then cover the screen
		// and open the map. State 3 goes to 4 when voice channel 0 falls silent, or jumps to 5 on
		// a full-screen tap so that it waits for the black fade to loop first.
		switch(mSubState)
		{
			case 0:
				BaseLoader.EnableGauge = false;
				data.Load(MapNo);
				mWarp = new CinemaPlayer("Model/Camera/WarpLoop");
				++mSubState;
				break;
			case 1:
				if(BaseLoader.IsBusy)
					break;

				data.Init();
				mWarp.Init();

				Loader.AePlayer.CreateAsync("Ae/MissionStart", "Atlas/MissionStart", (ae)=>{ mAeMission = ae; });
				Loader.Model.CreateAsync("Model/Env/CommonEnv", null, false);

				// The lead unit, Unit[0], is loaded without the IsActive check that units 1 to 5
				// get.
				data.LoadRobot(mBattleTeam.Unit[0]);
				for (int iUnit = 1; iUnit < 6; ++iUnit)
				{
					if (mBattleTeam.Unit[iUnit].IsActive() == false)
					{
						continue;
					}
					data.LoadRobot(mBattleTeam.Unit[iUnit]);
				}

				LoadRoom();
				++mSubState;
				break;
			case 2:
				if(BaseLoader.IsBusy)
					break;

				Loader.Screen.Off();
				Garrimex.Fade.In(.5f);
				string map_no = UserData.Strategy.MapNo;
				// The banner text comes from the mission entry for the current map: its star
				// system's area name, its area and its mission title.
				mAeMission["AreaName"].String = OriginData.Areas[OriginData.Missions[map_no].StarSystemID].Name;
				mAeMission["StageName"].String = OriginData.Missions[map_no].Area;
				mAeMission["MissionName"].String = OriginData.Missions[map_no].Mission;
				mAeMission.Play();

				mCommonEnv = Loader.Model.CreateInstance("Model/Env/CommonEnv");

				++mSubState;
				break;
			case 3:
				if(!VoicePlayer.Active(0))
				{
					mAeMission.Stop();
					mAeMission.Delete();
					mAeMission = null;
					++mSubState;
				}
				else if(Garrimex.Touch.CheckTap(0f, 0f, 1920f, 1080f, 0))
				{
					if(!TransSingle.Trans.IsIn)
					{
						TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
					}
					// Jumps past state 4 straight to waiting for the fade's loop.
					mSubState = 5;
				}
				break;
			case 4:
				if(!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					if (Garrimex.Touch.CheckTap(0f, 0f, 1920f, 1080f, 0) && !TransSingle.Trans.IsActive)
					{
						if(!TransSingle.Trans.IsIn)
						{
							TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
						}
						++mSubState;
					}
					mSubState = 6;
				}
				break;
			case 5:
				if (TransSingle.Trans.IsLoop)
				{
					++mSubState;
				}
				break;
			case 6:
				Loader.Screen.Off();
				mRoom.DispStart();

				if(mAeMission != null)
				{
					mAeMission.Stop();
					mAeMission.Delete();
					mAeMission = null;
				}

				Loader.AeBinary.Clear(true);
				Loader.AePlayer.Clear();

				mCommonEnv.SetActive(false);
				TransSingle.Trans.Out();

				mUpdateLoader = null;
				mStep = STEP.FIN;

                // SORTIE makes FIN wait for the loader screen, then remove the lead unit's robot
                // before the map starts updating.
                mTransMode = TRANS_MODE.SORTIE;
				break;
		}
	}

	public void LoadWarpToMapFirst()
	{
		// Warp entry to the map: start the warp cinema and environment, load the map and the
		// active units behind it, then black-fade, stop the warp and open the room. States 1, 2
		// and 4 wait for loaders, and state 5 also waits for the connecting icon.
		switch(mSubState)
		{
			case 0:
				mWarp = new CinemaPlayer("Model/Camera/WarpLoop");
				Loader.Model.CreateAsync("Model/Env/CommonEnv", null, false);

				++mSubState;
				break;
			case 1:
				if(BaseLoader.IsBusy)
					break;
				mWarp.Init();

				++mSubState;
				break;
			case 2:
				if(BaseLoader.IsBusy)
					break;

				Loader.Screen.Off();

				mCommonEnv = Loader.Model.CreateInstance("Model/Env/CommonEnv");

				mWarp.Play();

				++mSubState;
				break;
			case 3:
				data.Load(MapNo);

				// Unlike the sortie path, the lead unit is loaded only if it is active.
				for (int iUnit = 0; iUnit < 6; ++iUnit)
				{
					if (mBattleTeam.Unit[iUnit].IsActive() == false)
					{
						continue;
					}
					data.LoadRobot(mBattleTeam.Unit[iUnit]);
				}

				++mSubState;
				break;
			case 4:
				if(BaseLoader.IsBusy)
					break;
				data.Init();

				LoadRoom();
				++mSubState;
				break;
			case 5:
				if(!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					BaseLoader.Complete ();
					TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
					++mSubState;
				}
				break;
			case 6:
				if(!TransSingle.Trans.IsLoop)
					break;
				++mSubState;
				break;
			case 7:
				Garrimex.Se.Stop();
				mWarp.Stop();
				mRoom.DispStart();

				Loader.AeBinary.Clear(true);
				Loader.AePlayer.Clear();

				mCommonEnv.SetActive(false);
				TransSingle.Trans.Out();

				mUpdateLoader = null;
				mStep = STEP.FIN;
				break;
		}
	}

    public void LoadWarpToBattleFirst()
    {
        // Same warp sequence as LoadWarpToMapFirst, but it sets up the battle participants before
        // opening the battle room and ends with a white fade in place of the black one.
        switch (mSubState)
        {
            case 0:
                mWarp = new CinemaPlayer("Model/Camera/WarpLoop");
                Loader.Model.CreateAsync("Model/Env/CommonEnv", null, false);
				++mSubState;
                break;
            case 1:
				if(BaseLoader.IsBusy)
					break;
				mWarp.Init();
				++mSubState;
                break;
            case 2:
				if(BaseLoader.IsBusy)
					break;
				Loader.Screen.Off();

                mCommonEnv = Loader.Model.CreateInstance("Model/Env/CommonEnv");

				mWarp.Play();
				++mSubState;
                break;
            case 3:
				data.Load(MapNo);
				for (int iUnit = 0; iUnit < 6; ++iUnit)
				{
					if (mBattleTeam.Unit[iUnit].IsActive() == false)
					{
						continue;
					}
					data.LoadRobot(mBattleTeam.Unit[iUnit]);
				}
                ++mSubState;
                break;
            case 4:
				if(BaseLoader.IsBusy)
					break;
				data.Init();

                // The enemy set is built as a big-boss encounter only when the next map point's
                // event is BIGBOSS.
                bool isBigBoss = (Data.MapData.GetPointEvent(UserData.Strategy.PointNext).type == EVENT_OBJECT.BIGBOSS);
				Battle.User = UserData.Strategy.BattleTeam;
				Battle.Enemy = Data.MapData.MapEnemy.Create(UserData.Strategy.EnemySetNo, isBigBoss);

                LoadRoom();
                ++mSubState;
                break;
            case 5:
				if(!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{			
					BaseLoader.Complete ();
					mWarp.Stop();
					mRoom.DispStart();

					Loader.AeBinary.Clear(true);
					Loader.AePlayer.Clear();

					// WARP makes FIN wait for the white fade's loop, then hide the common
					// environment before the battle room updates.
					mTransMode = TRANS_MODE.WARP;
                    TransSingle.Trans.In(CinemaDirector.Transition.Mode.WHITE_FADE);

                    mUpdateLoader = null;
					mStep = STEP.FIN;
				}
                break;
        }
    }
}
