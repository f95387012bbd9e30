/*
 * Sets up and tears down the game's user-side systems around the boot sequence. Init sets the
 * loader asset indices, initializes the shared systems and calls StartUp.Start last. After
 * installation, StartUp calls InitAfterStartUp. That runs InitCoroutine on the shared Sys
 * instance, which loads sound, server data, purchasing, message boxes, voice data and the main
 * menu in order, then sets Ready. Deb.SetState records progress numbers that StartUp displays.
 * OnDestroyAfterStartUp frees what the coroutine built.
 */
#define SG_TRACK_ON
using System.Collections;
using UnityEngine;


public class UserEntry
{
	public	static	int		NowState { get { return state_; } }
	public	static	bool	Ready				{ get; private set; }
	
	//---------------------------
	// Local
	//---------------------------
	static int				state_		= 0;

	//---------------------------
	//---------------------------
	static void LoaderSetup()
	{
		// Atlas
		Loader.Atlas.DATA_ASSET		= 1;
		Loader.AeBinary.DATA_ASSET	= 7;
		Loader.Audio.DATA_ASSET		= 5;
		Loader.Model.DATA_ASSET		= 0;
		Loader.Motion.DATA_ASSET	= 2;
		Loader.Param.DATA_ASSET		= 8;
		Loader.Script.DATA_ASSET	= 9;
	}
	
	// ゲームアプリケーションの初期化
	public static void Init()
	{
		Ready = false;

	// ロード設定
		LoaderSetup();

	// シーケンス開始前に初期化が必要な処理
		TrackEvent.Init();			// 解析用イベント発行
		UserUpdate.Create();
		UserData.Init();			// ユーザーデータの初期処理
		ErrorMessage.Init();		// エラーメッセージ
		BaseLoader.Init();			// (共有のローダー情報の初期化)
		OriginData.Init();			// 各サーバーデータの外部書出しデータ初期化
		TouchEffect.Init();			// シーンを跨いだタッチエフェクト用
		SysWindow.Init();			// 再起動窓とゲーム終了窓用
		ConnectingIcon.Init();		// 通信系でグルグルするアイコンの初期化

	// シーンで使用するスクリプトの読込イベント
		ScriptManager.Create();
		GirlsVoiceManager.Create();

	// 音声データの初期化
		DataVoices.Init();

        BaseAPI.Init();

        // GooglePlayGames
        GooglePlayGamesAccess.Init();

		// アイコンバッジ消去
		IconBadgeCleaner.Init();

	// 起動
		StartUp.Start();		// 起動シーケンス	(最後に呼び出すパッケージの更新関連)
	}
	static IEnumerator InitCoroutine()
	{
		UserData.Init ();
		UserData.Device.GetDeviceToken ();

		DataManager.Init ();

		Deb.SetState(20);
		SoundSystem.Init ();

		while( SoundSystem.Ready == false ){
			// Progress counts up from 20 while sound initializes; for example, sound state 3 shows
			// as 23.
			Deb.SetState(20 +SoundSystem.NowState);
			yield return null;
		}

	// インストールと同時に必要な、サーバーデータの準備
		Deb.SetState(30);
		OriginData.Load ();
		while (OriginData.Ready == false) {
			yield return null;
		}

	// 課金処理有効化
		Deb.SetState(75);
        // Only the icon's drawing is hidden while purchase setup runs. bReady is set from the
        // completion callback.
        ConnectingIcon.Visible = false;		// 一旦コネクティングウィンドウを消しておく
        bool bReady = false;
		SelvaToIAP.Init( ()=>{ bReady = true;}, false );
		while( bReady == false ){
			yield return null;
		}
        ConnectingIcon.Visible = true;

    // メッセージボックスの準備
		Deb.SetState(80);
		MessageBox.Init ();
		while (MessageBox.Ready == false) {
			yield return null;
		}

	// 会話データの準備
		Deb.SetState(85);
		DataVoices.Load ();
		while (DataVoices.Ready == false) {
			yield return null;
		}

	// メインメニューの初期化
		Deb.SetState(90);
		MainMenu.Init ();

	// シーンに明転方向をスキップさせる設定
		MissionMap.GetMapDirectionSkip();

	// メインメニューの初期化待ち
		while (MissionMap.Ready == false) {
			yield return null;
		}

	// SEプレイヤーデバッグモード化
		SePlayer.DebugOn();

		// デフォルトゲージの座標設定
		BaseLoader.GaugeX = 0f;
		BaseLoader.GaugeY = 0f;

		// UserSystem 準備完了
		Ready = true;
	}

	// StartUp後のリセットされない情報
	public static void InitAfterStartUp()
	{
		// Ready is cleared before the coroutine starts, so StartUp's AFTER_GAME_INSTALL waits for
		// it. The gauge is moved here and reset to the origin at the end of the coroutine.
		Ready = false;
		BaseLoader.GaugeX = 800f;
		BaseLoader.GaugeY = -400f;

		// Instanceを利用して専用スレッドを作らないように変更
		Garrimex.Sys.Instance.StartCoroutine ( InitCoroutine() );
	}

	// StartUpで作成した変数の破棄
	public static void OnDestroyAfterStartUp()
	{
		// スクリプトのデータ破棄
		ScriptManager.ScriptDelete();
		GirlsVoiceManager.Clear();

		// Loadデータの破棄
		DataVoices.ClearAll(true);

		// MainMenu 
		MainMenu.OnDestroy();

		// ユーザーデータ
		UserData.Clear();

		// サーバーデータ
		OriginData.Clear ();

		// サウンド
		SoundSystem.OnDestroy ();

		// マスターデータ
		DataManager.OnDestroy ();

		// メッセージボックス
		MessageBox.Delete( true );
		MessageBox.OnDestroy ();
	}


	// ゲームアプリケーションの破棄
	public static void OnDestroy()
	{
		// start構造体の中で生成した変数
		OnDestroyAfterStartUp ();

		// After the post-startup teardown, the systems created by Init are destroyed, and the
		// sleep timeout is restored last.
		UserData.OnDestroy ();
		OriginData.OnDestroy ();
		BaseAPI.OnDestroy ();
		ConnectingIcon.OnDestroy();
        GooglePlayGamesAccess.OnDestroy ();
		GirlsVoiceManager.Destroy();
		DataVoices.OnDestroy ();
		ScriptManager.Destroy ();
		MessageBox.OnDestroy ();
		TouchEffect.OnDestroy ();
		BaseLoader.OnDestroy ();
		ErrorMessage.OnDestroy ();
		UserUpdate.Destroy ();
		TrackEvent.OnDestroy ();

		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}


	//-----------------------------
	// デバッグ
	//-----------------------------
	public class Deb
	{
		[System.Diagnostics.Conditional("SX_DEBUG")]
		public static void DebugOn()
		{
		}
		
		public static void SetState( int no )
		{
			state_ = no ;
		}
	}
}
