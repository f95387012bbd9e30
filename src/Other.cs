/*
 * Runs the "other" submenu as a step machine, where each UpdateMain call runs the handler for
 * mStep. Start queues two animation players and both menus. StepLoad waits for the loader,
 * StepInit starts playback, music and the fade-in, and StepFin passes control to StepGame.
 * StepGame either opens web pages and stays put, or takes a menu tap that goes through StepEnd,
 * StepFOut and StepQuit to load the chosen scene. mNextScene and mUseLoader carry the tap's choice
 * to those exit steps.
 */
using UnityEngine;
using Garrimex;

public class Other : BaseScene
{
	// シーンステップ
	private enum STEP
	{
		NONE = 0,

		LOAD,
		INIT,
		FIN,
		GAME,
		SORTIE,
		END,
		FOUT,
		QUIT,
	}

	// アニメの種類
	enum AEDATA
	{
		BG = 0,
		BASE,
		MAX,
	}

	/// <summary>
	/// Every entry passes STEP.END as its parameter, so when StepGame casts a tapped entry's
	/// Parameter back to STEP, any menu tap leads to StepEnd.
	/// </summary>
	private static MainMenu.TEv[]	sTouchEv = 
	{
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ReturnButton"       , "SubMenu"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "CccButton"          , "CCC"           , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuButton"         , "SubMenu"        , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuMessage"        , "Mail"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ResourceButton"     , "Shop"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "StarBadgeButton"    , "StarBadgeShop"  , (int)STEP.END      , true  , true , true ),

		new MainMenu.TEv( MainMenu.TYPE.MAIN , "ShopButton"        , "Shop"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "SortieButton"      , "Sortie"         , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "TeamButton"        , "Team"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "FactoryButton"     , "Factory"        , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "StarLobbyButton"   , "StarLobby"      , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "GachaButton"       , "Gacha"          , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "QuestButton"       , "Quest"          , (int)STEP.END      , true  , true , true ),
	};

	// メンバ変数
	private STEP		mStep;						// ステップ
	/// <summary>
	/// Slot 0 holds the background and slot 1 the submenu; the async callbacks in Start fill both.
	/// </summary>
	private Garrimex.AePlayer[]	mAe = new Garrimex.AePlayer[ (int)( AEDATA.MAX ) ];	// 表示用

	private string		mNextScene;					// 次シーン名
	private bool		mUseLoader;					// ローダーを使うか
	/// <summary>
	/// Only StepInit sets this, after StepLoad has seen the loader idle, so UpdateMain does not
	/// call Disp on mAe during loading.
	/// </summary>
	private bool		mDraw;						// 描画フラグ

	public Other()
	{
		;
	}

	void Start()
	{
		mStep = STEP.LOAD;

		mNextScene = null;
		mUseLoader = false;
		mDraw = false;

		// 背景
		Loader.AePlayer.CreateAsync( "Ae/Menu_Bg", "Atlas/Menu_Bg", ( Garrimex.AePlayer ap) => { mAe[0] = ap; } );
		// その他メニュー
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/OtherTop", "Atlas/SubMenu/Other", ( Garrimex.AePlayer ap) => { mAe[1] = ap; } );

		// 上サイドメニュー
		MainMenu.Load( MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top" );
		// 横サイドメニュー
		MainMenu.Load( MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side" );

		MainMenu.TEvSet( sTouchEv );
	}
	
	public override void OnDestroy()
	{
		// アニメ開放
		if ( mAe != null )
		{
			// Slots whose player was never created are still null and are skipped.
			for ( int i = 0 ; i < mAe.Length ; i++ )
			{
				if ( mAe[ i ] != null )
				{
					mAe[ i ].Delete();
					mAe[ i ] = null;
				}
			}
			mAe = null;
		}
		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	// メイン
	public override void UpdateMain()
	{
		// STEP.NONE has no case, so while a web view is open or after StepQuit only drawing
		// continues.
		switch ( mStep )
		{
			// 作成待ち中
			case STEP.LOAD:		StepLoad();		break;
			case STEP.INIT:		StepInit();		break;
			case STEP.FIN:		StepFin();		break;
			case STEP.GAME:		StepGame();		break;
			case STEP.END:		StepEnd();		break;
			case STEP.FOUT:		StepFOut();		break;
			case STEP.QUIT:		StepQuit();		break;
		}
		
		// 描画
		if ( mDraw )
		{
			// 背面
			Garrimex.Graphic.SetLayer( Garrimex.Layer.BACK );
			mAe[0].Disp();
			// 前面
			Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
			mAe[1].Disp();
		}
	}

	// ロード中
	private void StepLoad()
	{
		if ( BaseLoader.IsBusy == false )
		{
			BaseLoader.Complete();

			// 読み込みが終わったので共通核を破棄
			Loader.AeBinary.Clear(true);
			Loader.AePlayer.Clear();

			mStep = STEP.INIT;
		}
	}

	// 始め
	private void StepInit()
	{
		MainMenu.Play( MainMenu.TYPE.TOP, Garrimex.Layer.FRONT );
		MainMenu.Play( MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT );

		mAe[1]["HelpHint"].String = OriginData.SysTexts["HINT_HELP"];
		mAe[1]["ContactHint"].String = OriginData.SysTexts["HINT_CONTACT"];

		// 再生開始
		mAe[0].Play();
		mAe[1].Play();
		mDraw = true;

		// ＢＧＭを再生
		BgmPlayer.Play("Bgm/bgm001", 0.5f, true);
		// While the loading screen is busy the fade-in is skipped; StepFin still waits for
		// Loader.Screen.IsWait to clear.
		if ( ! Loader.Screen.IsBusy )
		{
			Fade.In( 0.5f );
		}

		mStep = STEP.FIN;
	}

	// 始め終わり
	private void StepFin()
	{
		if ( ! Fade.Check() && ! Loader.Screen.IsWait )
		{
			Loader.Screen.Off();
			mStep = STEP.GAME;
		}
	}
	
	// 遊ぶ
	private void StepGame()
	{
		// A menu tap takes priority, and at most one button branch runs per call.
		MainMenu.TEv tev = MainMenu.Tap( true );
		if ( tev != null )
		{
			mNextScene = tev.SceneNext;
			mStep = (STEP)tev.Parameter;
			mUseLoader = tev.UseLoader;
		}
		else if ( mAe[1]["HelpBtn"].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";
			// Parking at NONE stops button polling while the web view is open; its close callback
			// sets GAME again.
			mStep = STEP.NONE;
			string url = OriginData.Url.ServerSwitch("FAQ");
			FullWebView.Open(url, false, () => { mStep = STEP.GAME; }, "WebView");
		}
		else if ( mAe[1]["OfficialWebsiteBtn"].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";
			Application.OpenURL( OriginData.Url["OFFICIAL"] );
		}
		else if ( mAe[1]["PrivacyPolicyBtn"].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";
			mStep = STEP.NONE;
			string url = OriginData.Url.ServerSwitch("PRIVACY");
			FullWebView.Open(url, true, () => { mStep = STEP.GAME; }, "WebView");
		}
		else if ( mAe[1]["CopyrightBtn"].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";
			mStep = STEP.NONE;
			string url = OriginData.Url.ServerSwitch("COPYRIGHT");
			FullWebView.Open(url, true, () => { mStep = STEP.GAME; }, "WebView");
		}
		else if ( mAe[1]["ContactBtn"].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";
			string urlPrm = string.Format("?device={0}&os={1}&user_name={2}&friend_id={3}", WWW.EscapeURL(SystemInfo.deviceModel), WWW.EscapeURL(SystemInfo.operatingSystem), WWW.EscapeURL(UserData.Root.UserName), WWW.EscapeURL(UserData.Root.FriendSearchId));
			string url = OriginData.Url.ServerSwitch("CONTACT");
			Application.OpenURL( url + urlPrm );
		}
	}

	private void StepEnd()
	{
		// 終わりの始め
		if ( ! mUseLoader )
		{
			// With a loader the loading screen covers the change, so StepFOut waits only on a fade
			// already running.
			Fade.Out( 0.5f );
		}
		mStep = STEP.FOUT;
	}

	// 終わり
	private void StepFOut()
	{
		if ( ! Fade.Check() )
		{
			if ( mUseLoader )
			{
				Loader.Screen.OnTips(OriginData.GetTips());
			}
			MainMenu.TEvClear();
			MainMenu.Stop( MainMenu.TYPE.TOP );
			MainMenu.Stop( MainMenu.TYPE.MAIN );
			mStep = STEP.QUIT;
		}
	}
	
	// 終了
	private void StepQuit()
	{
		// 指定のシーンに移行
		SceneManager.LoadScene( mNextScene );
		// NONE keeps LoadScene from being requested again on later calls.
		mStep = STEP.NONE;
	}
}
