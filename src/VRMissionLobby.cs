/*
 * Lobby scene that runs one room through a step machine in UpdateMain. CHECK waits for the API,
 * queues the background models and menu animations; INIT opens the room named by NextRoom; LOAD
 * builds the background once and fades in; FIN starts the BGM and the room; MAIN routes menu taps
 * or room requests; END and FOUT fade out and close; QUIT loads NextScene. The static NextRoom and
 * NextScene carry the destination between steps, and Instance points at the first lobby started.
 */
using System.Collections.Generic;

using Garrimex;
using Dalrenex;
using UnityEngine;

using System;
using Object=UnityEngine.Object;

public class VRMissionLobby : BaseScene
{
	[SerializeField]
	VRMissionRoom mVRMission;

    [SerializeField]
    public GameObject mCCCBG = null;

    private GameObject mBG = null;

	BaseRoom mRoom;

	/// <summary>
	/// ROOM.NONE means no room change is pending; Start turns NONE back into VRMission so a new
	/// lobby always has a room to open.
	/// </summary>
	public static ROOM NextRoom = ROOM.VRMission;
	public static string NextScene = null;

    // モデルLoad先
    string[] mModel = {
        "Model/Env/CCC01",
        "Model/Effect/CCC_Effect",
        "Model/BG/BG_CCC"
    };

	/// <summary>
	/// Each entry's fourth value is cast to STEP when tapped: 6 maps to STEP.END (NONE 0, CHECK 1,
	/// INIT 2, LOAD 3, FIN 4, MAIN 5, END 6). ReturnButton is handled separately and never uses its
	/// value.
	/// </summary>
	private static readonly MainMenu.TEv[] sTouchEv =
	{
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ReturnButton"      , null        , 0 , false , false , false ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "CccButton"         , "CCC"       , 6 , true  , false , true  ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuButton"        , "SubMenu"   , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuMessage"       , "Mail"      , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ResourceButton"    , "Shop"      , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "StarBadgeButton"   , "StarBadgeShop" , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "ShopButton"        , "Shop"      , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "SortieButton"      , "Sortie"    , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "TeamButton"        , "Team"      , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "FactoryButton"     , "Factory"   , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "StarLobbyButton"   , "StarLobby" , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "GachaButton"       , "Gacha"     , 6 , true  , true  , true  ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "QuestButton"       , "Quest"     , 6 , true  , true  , true  ),
	};

	//シーン切り替え検知
	public enum ROOM
	{
		NONE       = -1,
		VRMission  = 0,
	}

	/// <summary>
	/// The numeric order matters because menu parameters and room changes are cast directly into
	/// these values.
	/// </summary>
	public enum STEP
	{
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

	public STEP        mStep;
	bool               mUseLoader;

	/// <summary>
	/// Set after the first LOAD so a later return through FOUT to INIT does not fade in again.
	/// </summary>
	bool               mInRoom;

	//インスタンス
	public static VRMissionLobby Instance { get; private set; }
	
    // プローブリターン
    public static List<string>	mProbeReturn = new List<string>();
    
	void Start()
	{
		// Only the first lobby to start sets Instance; OnDestroy resets it to null.
		if(Instance == null)
		{
			Instance = this;
		}

		mStep      = STEP.CHECK;

		NextScene  = null;

		mUseLoader = false;

		mInRoom    = false;

		if(NextRoom == ROOM.NONE)
		{
			NextRoom = ROOM.VRMission;
		}
	}

	public override void OnDestroy()
	{
        // Releases the model paths queued in CHECK before clearing every loader.
        for( int i = 0; i < mModel.Length; ++i ) Loader.Model.Clear(mModel[ i ]);

		BaseLoader.ClearAll();

		Instance = null;

		base.OnDestroy();

	}

	//毎フレーム呼ばれる処理
	public override void UpdateMain()
	{
		switch(mStep)
		{
		case STEP.CHECK:
			if(BaseAPI.IsBusy == false)
			{
                for(int i=0;i<mModel.Length;i++)
                {
                    Loader.Model.CreateAsync(mModel[ i ], null, false);
                }

				MainMenu.Load(MainMenu.TYPE.TOP , "Ae/Menu_Top"  , "Atlas/Menu_Top"  );
				MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side" , "Atlas/Menu_Side" );

				MainMenu.TEvSet(sTouchEv);
				
				mStep = STEP.INIT;
			}
			break;

		case STEP.INIT:
			// Only VRMission selects a room; any other value leaves mRoom as it was.
			switch(NextRoom)
			{
			case ROOM.VRMission : mRoom = mVRMission ;
                mCCCBG.SetActive(true);
                break;
			}
			// Reset so MAIN can tell a new room request from the one just handled.
			NextRoom = ROOM.NONE;

			mRoom.Open();

			MainMenu.CheckNotice();

			mStep = STEP.LOAD;
			break;

		case STEP.LOAD:
			if(BaseLoader.IsBusy == false && ConnectingIcon.IsActive == false)
			{
				BaseLoader.Complete();
					
				// 背景のモデルをロードする
				if(mBG == null)
				{
					mBG = Loader.Model.CreateInstance("Model/Env/CCC01");
					mBG.transform.SetParent(mCCCBG.transform);
					mBG.transform.localEulerAngles = new Vector3(0, 180f, 0);
					Utility.SetLayerAll(mBG, LayerMask.NameToLayer("SpaceModel"));

					var ef = Loader.Model.CreateInstance("Model/Effect/CCC_Effect");
					ef.transform.SetParent(mCCCBG.transform);
					Utility.SetLayerAll(ef, LayerMask.NameToLayer("BgModel"));

					var bg = Loader.Model.CreateInstance("Model/BG/BG_CCC");
					bg.transform.SetParent(mCCCBG.transform);
					Utility.SetLayerAll(bg, LayerMask.NameToLayer("BgModel"));

                    // The back camera clears only depth while the lobby background shows; FOUT
                    // restores SolidColor before leaving the scene.
                    Graphic.GetLayer(Layer.BACK).Camera.clearFlags = CameraClearFlags.Depth;
				}

				MainMenu.Play(MainMenu.TYPE.TOP , Layer.FRONT );
				MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT );

				mRoom.DispStart();

				Loader.AeBinary.Clear();
				Loader.AePlayer.Clear();
				Loader.Prefab.Clear();

				// Fades in only on the first entry and only when no loading screen is busy.
				if(mInRoom == false && Loader.Screen.IsBusy == false)
				{
					Fade.In(0.5f);
				}

				mInRoom = true;
				
				mStep = STEP.FIN;
			}
			break;

		case STEP.FIN:
			if(Fade.Check() == false && Loader.Screen.IsWait == false)
			{
				Loader.Screen.Off();

				BgmPlayer.Play("Bgm/bgm001", 0.5f, true);

				mStep = STEP.MAIN;
				
				mRoom.UpdateStart();
			}
			break;

		case STEP.MAIN:
			if(BaseLoader.IsBusy == false)
			{
				// メインメニュー側処理
				MainMenu.TEv mte = MainMenu.Tap(true);
				if(mte != null)
				{
					// The return button is handed to the room instead of leaving the lobby.
					if (mte.TouchLayer == "ReturnButton")
					{
						mRoom.ReturnEnd();
					}
					else
					{
						NextScene  = mte.SceneNext;
						mUseLoader = mte.UseLoader;
						// The menu entry's parameter becomes the next step, for example 6 becomes
						// STEP.END.
						mStep      = (STEP)mte.Parameter;

						mRoom.UpdateEnd();
					}
				}
				else
				{
					// ChangeRoom of -1 casts to ROOM.NONE, meaning the room stays; any other value
					// triggers END and a reopen through FOUT and INIT.
					NextRoom = (ROOM)mRoom.ChangeRoom;
					if(NextRoom != ROOM.NONE)
					{
						mRoom.UpdateEnd();
						mStep      = STEP.END;
					}
					else if(mRoom.IsChangeScene == true)
					{
						NextScene  = mRoom.ChangeScene;
						mUseLoader = true;
						mStep      = STEP.END;

						mRoom.UpdateEnd();
					}
				}
			}
			break;

		case STEP.END:
			// Leaving the scene shows the loading screen with a tip when the loader is requested,
			// otherwise a half-second fade.
			if(NextScene != null)
			{
				if(mUseLoader == true)
				{
					Loader.Screen.OnTips(OriginData.GetTips());
				}
				else
				{
					Fade.Out(0.5f);
				}
			}

			// A still-busy loader is disabled so FOUT can wait for it to go idle.
			if(BaseLoader.IsBusy == true)
			{
				BaseLoader.Enable = false;
			}

			mStep = STEP.FOUT;
			break;

		case STEP.FOUT:
			if(BaseAPI.IsBusy == false && Fade.Check() == false)
			{
				// FOUT waits here frame after frame until the loader is idle.
				if(BaseLoader.IsBusy == true)
				{
					break;
				}

				MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);

				mRoom.DispEnd();

				// A pending scene change takes priority over a room change.
				if(NextScene != null)
				{
					Graphic.GetLayer(Layer.BACK).Camera.clearFlags = CameraClearFlags.SolidColor;

					MainMenu.TEvClear();
					MainMenu.Stop(MainMenu.TYPE.TOP );
					MainMenu.Stop(MainMenu.TYPE.MAIN);

					mRoom.Close();

					mStep = STEP.QUIT;
				}
				else if(NextRoom != ROOM.NONE)
				{
					mRoom.Close();

					mStep = STEP.INIT;
				}
			}
			break;

		case STEP.QUIT:
			SceneManager.LoadScene(NextScene);

			// Moving to NONE ensures LoadScene is called only once.
			mStep = STEP.NONE;
			break;
		}
	}
}
