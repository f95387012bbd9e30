/*
 * Runs the sub menu as a state machine polled by UpdateMain. Start queues async loads of two
 * animation players and enters LOAD. LOAD waits for the loaders, initialises and fades in, and a
 * task then enables input and enters GAME. In GAME, Main_Input turns a main menu event or a tapped
 * button into a scene name and END. END fades out, and a task loads that scene. Disp draws both
 * players after every step, skipping any slot not yet loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// サブメニューシーン
/// </summary>
public class SubMenu : Garrimex.BaseScene
{
	/// <summary>
	/// AE values index both m_AePathTbl and mAe, and Length sizes them, so a new entry needs a path
	/// row at the same position.
	/// </summary>
	private enum AE
	{
		BG,
		MENU,

		Length
	}
	private struct PathTable
	{
		public string binaryPath;
		public string atlasPath;
		public PathTable(string _binary = "", string _atlas = "")
		{
			binaryPath = _binary;
			atlasPath = _atlas;
		}
	}

	private readonly PathTable[] m_AePathTbl = new PathTable[(int)AE.Length] 
	{
		new PathTable("Ae/Menu_Bg", "Atlas/Menu_Bg"),
		new PathTable("Ae/SubMenu/SubMenuTop", "Atlas/SubMenu/Top"),
	};
	/// <summary>
	/// Filled by the load callbacks; a slot stays null until its player arrives.
	/// </summary>
	private Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[(int)AE.Length];
	
	#region 定数＆変数
	/// <summary>
	/// Set per button. When false the scene fades in and out itself; when true it skips the fade
	/// and shows tips on the loading screen before leaving.
	/// </summary>
	private bool mUseLoader;
	private STEP mStep;
	/// <summary>
	/// Assigned Main_Input only when the fade-in task completes, so Game ignores input until then.
	/// </summary>
	private System.Action MainFunc;
	private string mNextScene;
	#endregion

	#region メソッド
	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// ローダー無し
		mUseLoader = false;

		// メインメニュー
		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		MainMenu.TEvSet(sTouchEv);

		// Ae
		for (int i = 0; i < (int)AE.Length; ++i)
		{
			// A callback that ran after the loop would see a shared i as 2 and index past mAe, so
			// each closure gets its own copy.
			int index = i; // クロージャ内問題回避
			Loader.AePlayer.CreateAsync(m_AePathTbl[index].binaryPath, m_AePathTbl[index].atlasPath, (ap) =>
			{
				mAe[index] = ap;
			});
		}
		
		mStep = STEP.LOAD;
	}
	public override void OnDestroy()
	{
		// Slots still null because their load never finished are skipped.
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

		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Init()
	{
		// Reached only from LOAD once BaseLoader and BaseAPI are idle; Play is called on every
		// slot without a null check.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		for (int i = 0; i < (int)AE.Length; ++i)
		{
			mAe[i].Play();
		}

		MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);
		MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);

		mNextScene = string.Empty;

		// 通知があるなら通知マークつける
		MainMenu.CheckNotice(() =>
		{
			// Shows the menu's ExclamationMark layer according to GetTEvPush for MenuButton.
			mAe[(int)AE.MENU]["ExclamationMark"].Visible = MainMenu.GetTEvPush("MenuButton");
		});
	}

	/// <summary>
	/// メイン更新
	/// </summary>
	public override void UpdateMain()
	{
		switch(mStep)
		{
			case STEP.LOAD:
				if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
				{
					// ローダー設定
					BaseLoader.Complete();

					// 初期化
					Init();

					// フェードイン
					if (!mUseLoader) Garrimex.Fade.In(0.5f);

					// NONE leaves UpdateMain with nothing to do but draw while the task waits, so
					// Init and the fade start only once.
					mStep = STEP.NONE;

					// 次状態
					new Garrimex.Task(() =>
					{
						// On each run the task checks that the fade is over and the loading screen
						// is not waiting. It then hides that screen, enables input and calls
						// ClearSelf.
						if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
						{
							Loader.Screen.Off();
							mStep = STEP.GAME;

							MainFunc = Main_Input;

							Garrimex.Task.ClearSelf();
						}
					}, Garrimex.Priority.USER_SCENE_MAIN);
				}
				break;

			case STEP.GAME:
				Game();
				break;

			case STEP.END:
				// フェードアウト
				if (!mUseLoader) Garrimex.Fade.Out(0.5f);

				// Moving to NONE at once keeps the fade-out and its task from being started again
				// next frame.
				mStep = STEP.NONE;

				// 次状態
				new Garrimex.Task(() =>
				{
					// Touch events are cleared, both menus stopped and the next scene loaded only
					// after the fade ends.
					if (!Garrimex.Fade.Check())
					{
						// 終了処理
						MainMenu.TEvClear();
						MainMenu.Stop(MainMenu.TYPE.TOP);
						MainMenu.Stop(MainMenu.TYPE.MAIN);
						if (mUseLoader) Loader.Screen.OnTips(OriginData.GetTips());

						Garrimex.SceneManager.LoadScene(mNextScene);

						Garrimex.Task.ClearSelf();
					}
				}, Garrimex.Priority.USER_SCENE_MAIN);
				break;
		}

		// Drawing runs after the step logic in every step, NONE included.
		Disp();
	}
	private void DispOff()
	{
		for (int i = 0; i < mAe.Length; ++i)
		{
			mAe[i].Stop();
		}
	}
	private void Disp()
	{
		// BG is drawn before MENU.
		if (mAe[(int)AE.BG] != null) mAe[(int)AE.BG].Disp();
		if (mAe[(int)AE.MENU] != null) mAe[(int)AE.MENU].Disp();
	}

	/// <summary>
	/// ゲーム更新
	/// </summary>
	private void Game()
	{
		if (MainFunc != null) MainFunc();
	}

	/// <summary>
	/// 入力
	/// </summary>
	private void Main_Input()
	{
		// メインメニュー
		MainMenu.TEv ev = MainMenu.Tap(true);
		// A main menu event wins over the sub menu buttons. Its Parameter is cast to STEP, so the
		// table's step value decides what UpdateMain does next.
		if (ev != null)
		{
			mNextScene = ev.SceneNext;
			mStep = (STEP)ev.Parameter;
			mUseLoader = ev.UseLoader;
			return;
		}

		// アイテムストア
		if (mAe[(int)AE.MENU]["ItemShopBtn"].Tap)
		{
			// Each button sets the select sound, its scene, END and the loader flag, then returns,
			// so only one tap is handled per frame.
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "Shop";
			mStep = STEP.END;
			mUseLoader = true;
			// The two shop buttons also clear Shop.sMainMenuHide before leaving.
			Shop.sMainMenuHide = false;
			return;
		}
		
		// スターバッジショップ
		if (mAe[(int)AE.MENU]["StarBadgeShopBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "StarBadgeShop";
			mStep = STEP.END;
			mUseLoader = true;
			Shop.sMainMenuHide = false;
			return;
		}
		
		// ドロップ図鑑
		if (mAe[(int)AE.MENU]["DictionaryBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "Dictionary";
			mStep = STEP.END;
			mUseLoader = true;
			return;
		}
		
		// オプション
		if (mAe[(int)AE.MENU]["OptionBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "Option";
			mStep = STEP.END;
			mUseLoader = true;
			return;
		}

        // フレンド
        if (mAe[(int)AE.MENU]["FriendBtn"].Tap)
        {
            TouchEffect.Se = "Se/sysse0002";
            mNextScene = "Friend";
            mStep = STEP.END;
            mUseLoader = true;
            return;
        }

        // その他
        if (mAe[(int)AE.MENU]["OtherBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "Other";
			mStep = STEP.END;
			mUseLoader = true;
			return;
		}

		// バックアップ
		if (mAe[(int)AE.MENU]["DateBackUpBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "Backup";
			mStep = STEP.END;
			mUseLoader = true;
			return;
		}

		// プレイログ
		if (mAe[(int)AE.MENU]["PlayLogBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mNextScene = "PlayLog";
			mStep = STEP.END;
			mUseLoader = true;
			return;
		}

	}
	#endregion


	#region 定数＆変数

	/// <summary>
	/// NONE is the idle step while a task waits on a fade; UpdateMain only draws in it.
	/// </summary>
	private enum STEP
	{
		NONE,
		LOAD,       // ロード
		GAME,       // ゲーム
		END,        // 終了
	}

	// メインメニュータッチイベント
	private static MainMenu.TEv[] sTouchEv = 
	{
		new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton",	null,				(int)STEP.NONE,					false,	false,	false),
		new MainMenu.TEv(MainMenu.TYPE.TOP,	"CccButton",	"CCC",				(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,	"MenuButton",	"SubMenu",			(int)STEP.END,					false,	false,	true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,	"MenuMessage",	"Mail",				(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.TOP,	"ResourceButton","Shop",			(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton","StarBadgeShop",	(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton",	"Shop",				(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton","Sortie",			(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton",	"Team",				(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton","Factory",			(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton","StarLobby",		(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton",	"Gacha",			(int)STEP.END,					true,	true,	true),
		new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton",	"Quest",			(int)STEP.END,					true,	true,	true),
	};
	#endregion
}
