/*
 * Drives the CosmicDraft scene through a per-frame step machine. INIT opens the selected room.
 * LOAD waits until the loader and the connecting icon are idle, then starts the menus, the
 * background and the room, and fades in. FIN waits for the fade and the loading screen, then
 * starts the room. ROOM polls menu taps and room-change requests. END and FOUT fade out and close
 * the room, then either return to INIT for another room or go on to QUIT, which loads NextScene.
 * The background is drawn on the BACK layer each frame once it has loaded.
 */
using UnityEngine;
using Garrimex;

public class CosmicDraft : Garrimex.BaseScene
{
	/// <summary>ルームタイプ</summary>
	public enum ROOM
	{
		NONE = -1,

		ENTRANCE = 0,
	}
	/// <summary>ステップ</summary>
	private enum STEP
	{
		NONE = 0,   // 何もしない
		INIT,       // 初期化
		LOAD,       // 開始待ち
		FIN,        // フェード＆ローディング待ち
		ROOM,       // ルーム
		END,        // 終了
		FOUT,       // フェードアウト
		QUIT,       // 解放
	}

	//-----

	private static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
	{
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ReturnButton", null, (int)STEP.NONE ,false, false, false),
        new MainMenu.TEv( MainMenu.TYPE.TOP, "CccButton", "CCC", (int)STEP.END, true, true, true),
        new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuButton", "SubMenu", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuMessage", "Mail", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ResourceButton", "Shop", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", (int)STEP.END, true, true, true),
        new MainMenu.TEv( MainMenu.TYPE.MAIN, "ShopButton", "Shop", (int)STEP.END, true, true, true),
        new MainMenu.TEv( MainMenu.TYPE.MAIN, "SortieButton", "Sortie", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "TeamButton", "Team", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "FactoryButton", "Factory", (int)STEP.END, true, true, true),
        new MainMenu.TEv( MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", (int)STEP.END, true, true, true),
        new MainMenu.TEv( MainMenu.TYPE.MAIN, "GachaButton", "Gacha", (int)STEP.END, true, true, true),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "QuestButton", "Quest", (int)STEP.END, true, true, true),
	};

	/// <summary>
	/// Static, so a room chosen here survives a scene reload; Start replaces NONE with ENTRANCE.
	/// </summary>
	public static ROOM NextRoom = ROOM.ENTRANCE;
	public static bool BgDraw = true;

	[SerializeField]
	private CD_Entrance mEntrance;

	public static string NextScene;

	private BaseRoom mRoom;
	private STEP mStep;

	private Garrimex.AePlayer mAeBg;
	private bool mUseLoader;

	//-----

	private void Start()
	{
		mStep = STEP.INIT;
		NextScene = null;
		mUseLoader = false;

		if (NextRoom == ROOM.NONE)
				NextRoom = ROOM.ENTRANCE;

		BgDraw = true;

		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		MainMenu.TEvSet(sTouchEv);

		Loader.Atlas.CreateAsync("Atlas/CosmicDraft");
		Loader.AePlayer.CreateAsync("Ae/CosmicDraftBg", "Atlas/CosmicDraft", (Garrimex.AePlayer ap) =>
		{
			// AE
			mAeBg = ap;
			return;
		});
	}

	public override void OnDestroy()
	{
		BaseLoader.ClearAll(true);
		Loader.Atlas.Clear("Atlas/CosmicDraft");
		if(mAeBg != null)
		{
			mAeBg.Delete();
			mAeBg = null;
		}

		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		switch (mStep)
		{
			// 初期化
			case STEP.INIT:
				switch (NextRoom)
				{
					// Only ENTRANCE is mapped; any other value leaves mRoom as it was.
					case ROOM.ENTRANCE: mRoom = mEntrance; break;
				}

				// Cleared so that FOUT takes its room-move branch only when the room sets a new
				// ChangeRoom.
				NextRoom = ROOM.NONE;

				mRoom.Open();
				MainMenu.CheckNotice();

				mStep = STEP.LOAD;
				break;
			// 開始待ち
			case STEP.LOAD:
				// Waiting here ensures that the background player and the room's AE players have
				// been assigned by their load callbacks before they are used below.
				if (!BaseLoader.IsBusy && !ConnectingIcon.IsActive)
				{
					BaseLoader.Complete();

					MainMenu.Play(MainMenu.TYPE.TOP);
					MainMenu.Play(MainMenu.TYPE.MAIN);
					mAeBg.Play();

					mRoom.DispStart();

					// AeBinary開放
					Loader.AeBinary.Clear(true);
					// AePlayer開放
					Loader.AePlayer.Clear();
					// While the loading screen is busy, no fade-in is started here. FIN then waits
					// for Loader.Screen.IsWait to clear.
					if ( (!Loader.Screen.IsBusy ) )
					{
						Garrimex.Fade.In(0.5f);
					}
					mStep = STEP.FIN;
				}
				break;
			// フェード＆ローディング待ち
			case STEP.FIN:
				if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
				{
					Loader.Screen.Off();

					mRoom.UpdateStart();

					mStep = STEP.ROOM;
				}
				break;
			// ルーム
			case STEP.ROOM:
			{
					MainMenu.TEv tEv = MainMenu.Tap(true);
					if (tEv != null)
					{
						NextScene = tEv.SceneNext;
						mUseLoader = tEv.UseLoader;
						// Parameter comes from sTouchEv. It is STEP.END for each entry except
						// ReturnButton, whose STEP.NONE matches no case, so stepping stops while
						// the background keeps drawing.
						mStep = (STEP)tEv.Parameter;

						mRoom.UpdateEnd();
				}
					// ルーム変更
					else
					{
						// A ChangeRoom of -1 casts to ROOM.NONE, which means no move is requested.
						NextRoom = (ROOM)mRoom.ChangeRoom;
						if (NextRoom != ROOM.NONE)
						{
							mRoom.UpdateEnd();

							mStep = STEP.END;
						}
					}
				}
				break;
			// フェードアウト開始
			case STEP.END:
				//シーン変更？
				if (NextScene != null)
				{
					// Scene changes either show the tips loading screen or fade out; a room move
					// skips both, so FOUT proceeds at once if no fade is running.
					if (mUseLoader)
						Loader.Screen.OnTips(OriginData.GetTips());
					else
						Garrimex.Fade.Out(0.5f);
				}
				mStep = STEP.FOUT;
				break;
			// フェードアウト中
			case STEP.FOUT:
				// フェードアウト完了待ち//
				if ( ! Garrimex.Fade.Check() )
				{
					if ( BaseLoader.IsBusy)
					{
						// This break leaves the switch, so FOUT is retried on the next frame until
						// the loader is idle.
						break;
					}
					
					mRoom.DispEnd();

					// シーン変更
					if (NextScene != null)
					{
						MainMenu.TEvClear();
						MainMenu.Stop(MainMenu.TYPE.TOP);
						MainMenu.Stop(MainMenu.TYPE.MAIN);

						mRoom.Close();
						mStep = STEP.QUIT;
					}
					// ルーム移動
					else if (NextRoom != ROOM.NONE)
					{
						mRoom.Close();

						mStep = STEP.INIT;
					}
				}
				break;
			// 解放
			case STEP.QUIT:
				// ★ シーン移動
				Garrimex.SceneManager.LoadScene(NextScene);
				mStep = STEP.NONE;
				break;
		}

		if ((mAeBg != null) && BgDraw)
		{
			// The layer is switched back to MAIN afterwards so that later drawing in the frame is
			// not left on BACK.
			Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK);
			mAeBg.Disp();

			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
		}
	}
};
