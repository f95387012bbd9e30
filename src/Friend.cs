/*
 * Runs a screen that shows one of several friend sub-screens (rooms) at a time over a shared
 * background, title bar and sort control, driven by a step machine in UpdateMain. Start queues the
 * asynchronous menu, atlas and player loads and the friend data reads. INIT picks the room from
 * the static NextRoom, LOAD waits for loading and connection to finish before showing it, FIN
 * waits for the fade, and MAIN routes menu taps and room requests. END and FOUT then either loop
 * back to INIT with a new room or stop the menus and go to QUIT, which loads NextScene.
 */
using UnityEngine;

/// <summary>
/// フレンド画面.
/// </summary>
public class Friend : Garrimex.BaseScene
{
	/* 列挙型定義 */
	// ルーム
	public enum ROOM
	{
		/// <summary>
		/// NONE means no room change is pending; MAIN compares the room's ChangeRoom against it.
		/// </summary>
		NONE = -1,
		TOP,
		LIST,
		SEARCH,
		APPROVAL,
		RESERVER,
		SET_UP
	}

	// フレンドエラー
	public enum FRIEND_ERROR
	{
		SUCCESS = 1,
		ERR_USER_NONE = -1,
		ERR_REQUEST_ALREADY = -2,
		ERR_REQUEST_NONE = -3,
		ERR_FRIEND_MAX_MINE = -4,
		ERR_FRIEND_MAX_OTHER = -5,
		ERR_REJECT_ALREADY = -6,
		ERR_FRIEND_ALREADY = -7
	}

	/// <summary>
	/// Values are implicit from NONE = 0, so END is 5; MAIN casts a touch event's Parameter to
	/// STEP, and the 5 in every entry of sTouchEv therefore jumps straight to END.
	/// </summary>
	public enum STEP
	{
		NONE = 0,		// なし
		INIT,			// 初期化
		LOAD,			// ロード
		FIN,			// 読み込み完了
		MAIN,			// メイン
		END,			// 終了
		FOUT,			// フェードアウト 
		QUIT			// シーン切り替え.
	}

	/* メンバ */
	BaseRoom mRoom;						// ルームアクセス用

#pragma warning disable 0414
	/// <summary>
	/// Each serialized room is assigned to mRoom in INIT according to NextRoom.
	/// </summary>
	[SerializeField]
	private FriendTop mFriendTop;
	[SerializeField]
	private FriendList mFriendList;
	[SerializeField]
	private FriendSearch mFriendSearch;
	[SerializeField]
	private FriendApproval mFriendApproval;
	[SerializeField]
	private FriendReserve mFriendReserve;
	[SerializeField]
	private FriendSetUp mFriendSetUp;
#pragma warning restore 0414

	/// <summary>
	/// Being static, it keeps its value across scene loads; INIT consumes it and sets it back to
	/// NONE.
	/// </summary>
	public static ROOM NextRoom = ROOM.TOP;
	public static string HintText { get; set; }
	/// <summary>
	/// A non-null value makes FOUT leave this scene through QUIT instead of switching rooms.
	/// </summary>
	public static string NextScene;

	public static string SortName;
	/// <summary>
	/// Created in Start and deleted in OnDestroy; the static getter exposes it to the rooms.
	/// </summary>
	private static FriendSort mFriendSort;
	public static FriendSort FriendSort { get { return mFriendSort; } }

	/// <summary>
	/// These players are set by load callbacks and stay null until then; UpdateMain draws them only
	/// after LOAD has seen the loader idle and set mDraw.
	/// </summary>
	Garrimex.AePlayer mBG = null;
	Garrimex.AePlayer mBGSub = null;
	Garrimex.AePlayer mTop = null;
	STEP mStep;
	bool mUseLoader;
	bool mDraw;

	// 専用タッチイベント定義.
	static private MainMenu.TEv[] sTouchEv = new[]
	{
		// タイプid  タッチレイヤー ロケータ             リーチ 移動 ロード アニメ開始

		new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton"   , "SubMenu", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton", "CCC", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton", "SubMenu", 5, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuMessage", "Mail", 5, true, true, true ),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", 5, true, true, true),

		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton", "Shop", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton", "Sortie", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton", "Team", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton", "Gacha", 5, true, true, true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest", 5, true, true, true)

	};

	////////////////////////////////////
	// 公開関数
	////////////////////////////////////
	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// シーン初期化
		mStep = STEP.INIT;
		// NextScene is static, so a value left from an earlier visit would otherwise send FOUT
		// straight to another scene.
		NextScene = null;
		mUseLoader = false;

		// NONE left over from a previous visit falls back to the top room.
		if (ROOM.NONE == NextRoom)
		{
			NextRoom = ROOM.TOP;
		}

		mDraw = false;

		// ロード開始
		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		MainMenu.TEvSet(sTouchEv);

		// Each atlas is queued before the player that uses it.
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Friend", null, false, true);
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendTitle", "Atlas/SubMenu/Friend",
			(ap) =>
			{
				mTop = ap;
			}
		);

		Loader.Atlas.CreateAsync("Atlas/Menu_Bg", null, false, true);
		Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg",
			(ap) =>
			{
				mBG = ap;
			}
		);
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Bg", null, false, true);
		Loader.AePlayer.CreateAsync("Ae/SubMenu/SubMenuBg", "Atlas/SubMenu/Bg",
			(ap) =>
			{
				mBGSub = ap;
			}
		);

		mFriendSort = new FriendSort("Ae/SubMenu/FriendSort", "Atlas/SubMenu/Friend");

		// LOAD waits until ConnectingIcon is inactive, which holds the room's display start back
		// until these reads finish.
		UserData.Friends.ServerRead();
		UserData.FriendRequests.ServerRead();
	}

	/// <summary>
	/// 破棄前
	/// </summary>
	public override void OnDestroy()
	{
		Loader.Atlas.Clear("Atlas/Menu_Bg");
		Loader.Atlas.Clear("Atlas/SubMenu/Friend");
		Loader.Atlas.Clear("Atlas/SubMenu/Bg");
		if (mTop != null)
		{
			mTop.Delete();
			mTop = null;
		}
		if (mBG != null)
		{
			mBG.Delete();
			mBG = null;
		}
		if (mBGSub != null)
		{
			mBGSub.Delete();
			mBGSub = null;
		}
		if (mFriendSort != null)
		{
			mFriendSort.Delete();
			mFriendSort = null;
		}
		// Runs after the named atlases and players are released so the remaining loader entries
		// are cleared as well.
		BaseLoader.ClearAll(true);
		base.OnDestroy();
	}

	/// <summary>
	/// 更新.
	/// </summary>
	public override void UpdateMain()
	{
		// バックレイヤー直に描画
		if (mDraw)
		{
			// The backgrounds and title go to the back layer, then the layer is restored to MAIN
			// so later drawing is unaffected.
			Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK);
			mBG.Disp();
			mBGSub.Disp();
			mTop.Disp();
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
		}

		switch (mStep)
		{
			//------------
			case STEP.INIT:
				// An unlisted value hits default and leaves mRoom as it was.
				switch (NextRoom)
				{
					case ROOM.TOP:
						SortName = "Friend";
						mRoom = mFriendTop;
						HintText = OriginData.SysTexts["HINT_FRIEND_TOP"];
						break;
					case ROOM.LIST:
						SortName = "Friend";
						mRoom = mFriendList;
						HintText = OriginData.SysTexts["HINT_FRIEND_LIST"];
						break;
					case ROOM.SEARCH:
						SortName = "Friend";
						mRoom = mFriendSearch;
						HintText = OriginData.SysTexts["HINT_FRIEND_SEARCH"];
						break;
					case ROOM.APPROVAL:
						SortName = "FriendAdd";
						mRoom = mFriendApproval;
						HintText = OriginData.SysTexts["HINT_FRIEND_APPROVAL"];
						break;
					case ROOM.RESERVER:
						SortName = "Friend";
						mRoom = mFriendReserve;
						HintText = OriginData.SysTexts["HINT_FRIEND_RESERVE"];
						break;
					case ROOM.SET_UP:
						SortName = "Friend";
						mRoom = mFriendSetUp;
						HintText = OriginData.SysTexts["HINT_FRIEND_RESERVE"];
						break;
					default:break;	
				}
				// Consumed here so MAIN can detect the next request by comparing against NONE.
				NextRoom = ROOM.NONE;
				mRoom.Open();

				MainMenu.CheckNotice(null);

				mStep = STEP.LOAD;
				break;
			//------------
			case STEP.LOAD:
				if (!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					BaseLoader.Complete();

					// 表示
					MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);	// 上部メニュー
					MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);	// 左メニュー

					// The background and title players are started only on the first LOAD; later
					// room switches reuse them.
					if (!mDraw)
					{
						mBG.Play();
						mBGSub.Play();
						mTop.Play();
						mDraw = true;
					}

					mTop["HintText"].String = HintText;
					// The sort control is rebuilt with the name chosen in INIT, so APPROVAL sorts
					// under "FriendAdd" and the others under "Friend".
					mFriendSort.Init(SortName);
					mRoom.DispStart();

					// ロード要素をクリア
					Loader.AeBinary.Clear(true);
					Loader.AePlayer.Clear();
					Loader.Prefab.Clear(true);
					mStep = STEP.FIN;
				}
				break;
			//------------
			case STEP.FIN:
				if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
				{
					Loader.Screen.Off();
					BgmPlayer.Play("Bgm/bgm001", 0.5f, true);
					mRoom.UpdateStart();
					mStep = STEP.MAIN;
				}
				break;
			//------------
			case STEP.MAIN:
				// Taps and room requests wait while an API call is in flight.
				if (BaseAPI.IsBusy)
				{
					break;
				}

				MainMenu.TEv ev = MainMenu.Tap(true);
				if (ev != null)
				{
					// The return button is left to the room rather than leaving the scene.
					if (ev.TouchLayer == "ReturnButton")
					{
						mRoom.ReturnEnd();
					}
					else
					{
						NextScene = ev.SceneNext;
						mUseLoader = ev.UseLoader;
						mStep = (STEP)ev.Parameter;
						mRoom.UpdateEnd();
					}
				}
				else
				{
					// The room reports NONE for no change; any other value ends the room and FOUT
					// then returns to INIT with it.
					NextRoom = (ROOM)mRoom.ChangeRoom;
					if (NextRoom != ROOM.NONE)
					{
						mRoom.UpdateEnd();
						mStep = STEP.END;
					}
					else if (mRoom.IsChangeScene)
					{
						NextScene = mRoom.ChangeScene;
						mUseLoader = true;
						mStep = STEP.END;
						mRoom.UpdateEnd();
					}
				}
				break;
			//------------
			case STEP.END:
				// TIPS設定
				if (NextScene != null && mUseLoader)
				{
					Loader.Screen.OnTips(OriginData.GetTips());
				}
				if (BaseLoader.IsBusy)
				{
					BaseLoader.Enable = false;
				}
				mStep = STEP.FOUT;
				break;
			//------------
			case STEP.FOUT:
				if (!Garrimex.Fade.Check())
				{
					// FOUT stays here until both the fade and the loader finish.
					if (BaseLoader.IsBusy)
					{
						break;
					}
					mRoom.DispEnd();
					// A scene change wins over a room change when both are set.
					if (NextScene != null)
					{
						MainMenu.TEvClear();
						MainMenu.Stop(MainMenu.TYPE.TOP);	// 上部メニュー.
						MainMenu.Stop(MainMenu.TYPE.MAIN);	// 左メニュー.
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
			//------------
			case STEP.QUIT:
				// NONE matches no case, so the switch stops after one load request.
				Garrimex.SceneManager.LoadScene(NextScene);
				mStep = STEP.NONE;
				break;
		}

	}
}
