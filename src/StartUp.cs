/*
 * Runs the boot sequence as a state machine. It fetches a JSON list of API URLs, picks the server
 * URL for a hard-coded version, checks for maintenance and checks the package version. It then
 * runs the Installer and waits for post-install user setup before fading out. Start creates the
 * Implement and a system task that calls Update each tick. Scene activation stays disabled until
 * the Implement reaches NONE, and then the task removes itself.
 */
using System;
using System.Text;
using UnityEngine;
using Garrimex;
using LitJson;

class StartUp
{
	//---------------------------
	// 定数
	//---------------------------
	const float		TOS_DISP_TIME	= 4f;		// TOS、生年月日の画像を表示する時間

	//---------------------------
	// publicメソッド
	//---------------------------
	public StartUp()
	{
	}
	public static void Start()
	{
		impl_ = new Implement ();
		new Garrimex.Task (Update,Garrimex.Priority.SYSTEM_SCENE_MAIN);

		// 他の起動を無効化
		Garrimex.SceneManager.SetActive (false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	static void Update()
	{
		if (impl_ != null) {
			impl_.Update ();
			if (!impl_.IsActive) {
				impl_.OnDestroy ();
				impl_ = null;
				Screen.sleepTimeout = SleepTimeout.SystemSetting;

				// 起動を有効化
				Garrimex.SceneManager.SetActive (true);

				// タスクから削除
				Task.ClearSelf ();
			}
		}
	}

	//------------------------
	// 実装
	//------------------------
	static Implement impl_;
	/// <summary>
	/// Static so the ERROR state can recreate it on url_ for a retry.
	/// </summary>
	static ServerReader	www_;

	public class Implement
	{
		enum State{
			GET_URL,
			GET_URL_WAIT,
			ERROR,

			CHECK_MAINTENANCE,
			CHECK_MAINTENANCE_WAIT,

			CHECK_VERSION,
			CHECK_VERSION_WAIT,

			INSTALLER_START,
			FADE_IN,
			DISP,
			AFTER_GAME_INSTALL,

			FADE_OUT,

			END,
			NONE
		}

		// 描画
		Atlas		atlas_;
		AePlayer	ae_;
		float		time_;

		// パッケージ処理
		public	static	Installer		Installer	= null;
		State			state_				= State.GET_URL;
		/// <summary>
		/// State to resume after ERROR. It is set just before switching to ERROR and only read once
		/// the error dialog is no longer active.
		/// </summary>
		State			state_return_		= State.NONE;
		/// <summary>
		/// Progress number shown as "Loading N". The old copy lets the label string be rebuilt only
		/// when the number changes.
		/// </summary>
		int				str_no_				= -1;
		int				str_no_old_			= -1;
		string			str_				= string.Empty;
		string			url_				= null;

		public Implement()
		{
			// 読込
			atlas_		= Atlas.Create(Data.PkgAtlasList[4]);
			ae_			= AePlayer.Create (Data.PkgAeList[8], atlas_);

			// 通信用URLの設定
			ServerReader.Init();

			// 起動表示
			ae_.Play();
			Garrimex.Fade.Out(0f);
		}

		public void OnDestroy()
		{
			if( ae_ != null )
			{
				ae_.Delete();
				ae_ = null;
			}
			if( atlas_ != null )
			{
				atlas_.Delete();
				atlas_ = null;
			}
			Installer = null;
			MessageBox.Delete(false);
		}
		public void Update()
		{
			if (Installer != null)
				Installer.Update ();

			switch (state_) {
			case State.GET_URL:
				url_  = "https://cdn.game-packages.example/packages/";
				url_ += "api_url.json";
				www_ = new ServerReader (url_);
				state_ = State.GET_URL_WAIT;
				break;

			case State.GET_URL_WAIT:
				if (www_.Error != null) {
					ServerError.Set (www_.Error);
					www_.Close ();
					state_return_ = state_;
					state_ = State.ERROR;
				} else if (www_.Done) {
					// The reply is decoded as ASCII and parsed as a JSON array. The first entry
					// whose "ver" matches the hard-coded version supplies SERVER_URL. If nothing
					// matches, SERVER_URL stays empty and the machine goes to ERROR.
					string json_str = System.Text.Encoding.ASCII.GetString (www_.Bytes);
					www_.Close ();		
					var ret = JsonMapper.ToObject (json_str);

					Define.SERVER_URL = string.Empty;
					for (var i = 0; i < ret.Count; i++) {
						if ("1.15" == (string)ret [i] ["ver"]) {
							Define.SERVER_URL = (string)ret [i] ["android_url"];
							break;
						}
					}
					if (!String.IsNullOrEmpty (Define.SERVER_URL)) {
						state_ = State.CHECK_MAINTENANCE;
						UnityEngine.Debug.Log ("SERVER_URL=" + Define.SERVER_URL);
					} else {
						ServerError.Set (string.Format("\nバージョン[ {0} ]のURLが見つかりませんでした","1.15"));
						state_return_ = state_;
						state_ = State.ERROR;
					}
				}
				break;

			// Once the dialog closes, a new reader is opened on the same url_ and control returns
			// to the failed state, so GET_URL_WAIT simply waits on the retried request.
			case State.ERROR:
				if (ServerError.Active == false) {
					www_ = new ServerReader (url_);
					state_ = state_return_;
				}
				break;
			// The state moves to the WAIT state before the request is queued, and the later
			// callback sets the next state. The WAIT states have no case, so they idle until then.
			case State.CHECK_MAINTENANCE:
				state_ = State.CHECK_MAINTENANCE_WAIT;
				BaseAPI.AddQueue (()=> {
					WebAPI.Sys.check_maintenance(()=>{
						bool is_main = BaseAPI.getInt(BaseAPI.DATA.IS_MAINTENANCE) == 1;
						if( is_main ){
							// メンテナンス
							SceneManager.LoadScene("Maintenance");
							state_ = State.END;
						}else {
							// CHECK_VERSIONへ
							state_ = State.CHECK_VERSION;
						}
					},null);
				});
				break;
			case State.CHECK_VERSION:
				UnityEngine.Debug.Log ("Start ASSETS_URL=" + Define.ASSETS_URL);
				state_ = State.CHECK_VERSION_WAIT;
				// If the package check fails, the store window opens and the state stays at
				// CHECK_VERSION_WAIT, so startup goes no further.
				UserData.CheckVersion ((pkg_check) =>{
					UnityEngine.Debug.Log ("CheckVersion ASSETS_URL=" + Define.ASSETS_URL);
					if( pkg_check ){
						state_ = State.INSTALLER_START;
					}else{
						// ストアURLを表示して終了する。
						BaseAPI.OpenStoreWindow();
					}
				});
				break;
			case State.INSTALLER_START:
				string URL	 = Define.ASSETS_URL;

				string WRITE_PATH	 = Garrimex.File.DataPath;
				
				Installer = new Installer(URL, WRITE_PATH);
				
				Installer.Start();
				
				//フェードイン開始
				Garrimex.Fade.In(0.5f);
				
				//次のステートへ、をして抜ける
				state_ = State.FADE_IN;
				break;
			
			case State.FADE_IN:
				if (Garrimex.Fade.Check() == false)
				{
					//次のステートへ、をして抜ける
					state_ = State.DISP;
					// The countdown starts here. AFTER_GAME_INSTALL also waits for it to reach
					// zero, so the display lasts at least TOS_DISP_TIME seconds after the fade-in
					// even if setup finishes sooner.
					time_  = TOS_DISP_TIME;
				}
				break;
			
			case State.DISP:
				str_no_ = Installer.NowState;

				if (Installer.Active == false)
				{
					// ゲーム初回起動時に行う処理
					UserEntry.InitAfterStartUp ();
					state_ = State.AFTER_GAME_INSTALL;
				}
				break;

			case State.AFTER_GAME_INSTALL:
				// 会話データの準備待ちなどに使用
				str_no_ = UserEntry.NowState;
				if (UserEntry.Ready && (time_ <= 0f)) {
					//フェードアウト開始
					Garrimex.Fade.Out(0.5f);
					//次のステートへ、をして抜ける
					state_ = State.FADE_OUT;
				}
				break;
			case State.FADE_OUT:
				if (Garrimex.Fade.Check() == false)
				{
					state_ = State.END;
				}
				break;

			case State.END:
				//残っているMessageBoxを消しながら終る(プログラム内FatalError()範囲)
				MessageBox.Delete(false);

				state_ = State.NONE;
				break;
			}
		
			ae_.Disp();
			// Unscaled time keeps the countdown running when the time scale is changed.
			time_ -= Time.unscaledDeltaTime;
		
		
			//ロード表示のテスト
			if (str_no_ != str_no_old_) {
				str_no_old_ = str_no_;
				str_        = "Loading " + str_no_;
			}
			Garrimex.Text.Disp (str_, 0, -500);
		}
		
		public bool IsActive						{ get { return state_ != State.NONE; } }
	}
}
