/*
 * Runs a data-backup scene that issues a takeover ID protected by a password the user enters
 * twice. Start queues six animation players, and UpdateMain then moves through loading, fade-in,
 * idle, fade-out and scene change. Once loading ends, a Task runs UpdateGame, whose STATE machine
 * polls button taps and sends results to server calls queued through BaseAPI. While a server call
 * or dialog is open, the state is NONE, so no input is handled. The callback then sets the next
 * state, and the END state hands control back to the step machine.
 */
using UnityEngine;
using Garrimex;
using System;

public class Backup : Garrimex.BaseScene
{
	/// <summary>
	/// Scene-level phases driven by UpdateMain, separate from the in-screen STATE machine run by
	/// UpdateGame.
	/// </summary>
	private enum STEP
	{
		NONE = 0
		,INIT
		,FIN
		,GAME
		,END
		,FOUT
		,QUIT
	}

	/// <summary>
	/// Screen states for UpdateGame. NONE handles no input and is used while a dialog, web view or
	/// server call is pending.
	/// </summary>
	private enum STATE
	{
		NONE = 0
		,SELECT_BACKUP
		,INPUT_PASSWORD
		,INPUT_PASSWORD1_WAIT
		,INPUT_PASSWORD2_WAIT
		,TAKEOVER_ID_CONFIRM
		,BACKUP_GP
		,BACKUP_CREATE_TAKEOVER_ID
		,BACKUP_GP_AUTH
		,BACKUP_GP_EMAIL
		,BACKUP_GP_SAVE
		,BACKUP_CAUTION
		,END
	}

	/// <summary>
	/// Slot indexes into mAe. MAX sizes the array, and BG must stay 0 because UpdateGame draws
	/// mAe[0] as the background.
	/// </summary>
	private enum AEDATA
	{
		BG = 0
		,TITLE
		,TOP
		,SELECT
		,PASSWORD
		,OUTPUT
		,MAX
	}

	private STEP mStep;
	private STATE mState;
	private AePlayer[] mAe;
	private Task mTask;

	/// <summary>
	/// Server result codes: 1 is success and negative values are errors. RegistPassword and
	/// CodeReissue cast the raw integer from BaseAPI to this type.
	/// </summary>
	public enum ERROR
	{
        SUCCESS = 1
		,PASS_NOT_MATCH = -1
		,DATA_NOT_EXIST = -2
		,PASS_NOT_ALPHANUMERIC = -3
		,WORD_COUNT_FALSE = -4
	}

	[SerializeField]
	private InputText mInputText = new InputText();
	/// <summary>
	/// Last takeover ID returned by the server, shown on the output panel and copied to the
	/// clipboard.
	/// </summary>
	private string mTakeOverId = string.Empty;
	/// <summary>
	/// Plain password text from each input box, kept here while the screen shows only masked
	/// characters.
	/// </summary>
	private string mTakeOverPW1 = string.Empty;
	private string mTakeOverPW2 = string.Empty;

	/// <summary>
	/// True when the scene returns anywhere other than Title. Then the exit skips Fade.Out and
	/// shows the tips loading screen instead.
	/// </summary>
	private bool mUseLoader = false;
	/// <summary>
	/// Scene to load on exit, taken from the previous scene name or set to "Title" when that name
	/// is null or empty.
	/// </summary>
	private string mNextScene;

	//------------------------------------------------------------------
	// 起動時初期化.
	//------------------------------------------------------------------
	void Start()
	{
		mStep = STEP.INIT;
		mState = STATE.NONE;

		mAe    = new AePlayer[(int)AEDATA.MAX];
		// Each load finishes asynchronously and writes its player into its slot. The INIT step
		// waits on BaseLoader.IsBusy before init reads these slots.
		Loader.AePlayer.CreateAsync( "Ae/Menu_Bg",                    "Atlas/Menu_Bg",      ( AePlayer ap ) => mAe[(int)AEDATA.BG]       = ap );
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DateBackupTitle",    "Atlas/SubMenu/DataBackup",      ( AePlayer ap ) => mAe[(int)AEDATA.TITLE]    = ap );
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DateBackupTop",      "Atlas/SubMenu/DataBackup",      ( AePlayer ap ) => mAe[(int)AEDATA.TOP]      = ap );
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DateBackupSelect",      "Atlas/SubMenu/DataBackup",      ( AePlayer ap ) => mAe[(int)AEDATA.SELECT]      = ap );
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DateBackupPassword", "Atlas/SubMenu/DataBackup", ( AePlayer ap ) => mAe[(int)AEDATA.PASSWORD] = ap );
		Loader.AePlayer.CreateAsync( "Ae/SubMenu/DateBackupOutput",   "Atlas/SubMenu/DataBackup",   ( AePlayer ap ) => mAe[(int)AEDATA.OUTPUT]   = ap );

        // Returning to Title uses a plain fade, while any other previous scene goes back through
        // the loader screen.
        if(!string.IsNullOrEmpty(Garrimex.SceneManager.OldSceneName))
        {
            mNextScene = Garrimex.SceneManager.OldSceneName;
            if (mNextScene == "Title")
            {
                mUseLoader = false;
            }
            else
            {
                mUseLoader = true;
            }
        }
        else
        {
            mNextScene = "Title";
			mUseLoader = false;
        }
	}

	//------------------------------------------------------------------
	// 終了.
	//------------------------------------------------------------------
	public override void OnDestroy()
	{
		// Logs out of Google Play Games, frees every loaded player and the update Task, then
		// clears all loader caches before the base cleanup.
		GooglePlayGamesAccess.Logout();
		if( mAe != null ) {
			for( int i=0; i<mAe.Length; ++i ) {
				if( mAe[i] != null ) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if( mTask != null ) {
			mTask.Clear();
			mTask = null;
		}
		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	//------------------------------------------------------------------
	// 更新.
	//------------------------------------------------------------------
	public override void UpdateMain() {
		switch( mStep ) {
		//------------------------------------------------------------
		case STEP.INIT:
			// Stays in INIT until the async loads queued in Start are finished, so init can use
			// every mAe slot.
			if( BaseLoader.IsBusy ) {
				break;
			}
			BaseLoader.Complete();

			init();

			Fade.In(0.5f);

			// From here on, UpdateGame runs through this Task. It is cleared in FOUT or OnDestroy.
			mTask = new Task( this.UpdateGame, Priority.USER_SCENE_MAIN );
			mStep = STEP.FIN;
			break;

		//------------------------------------------------------------
		case STEP.FIN:
			// Fade.Check is true while a fade is still running, so the step advances only after
			// the fade-in ends.
			if( !Fade.Check() ) {
				Loader.Screen.Off();
				mStep = STEP.GAME;
			}
			break;

		//------------------------------------------------------------
		case STEP.GAME:
			// Idle here, because the screen logic runs in UpdateGame until it sets STEP.END.
			break;

		//------------------------------------------------------------
		case STEP.END:
			// With the loader, no fade-out starts, so the FOUT check below passes on the next
			// frame.
			if( !mUseLoader ) {
				Fade.Out(0.5f);
			}
			mStep = STEP.FOUT;
			break;

		//------------------------------------------------------------
		case STEP.FOUT:
			if( !Fade.Check() ) {
				mTask.Clear();
				mTask = null;

				if (mUseLoader)
				{
					Loader.Screen.OnTips(OriginData.GetTips());
				}

				mStep = STEP.QUIT;
			}
			break;

		case STEP.QUIT:
			// Loads the chosen scene once, then NONE stops any further step handling.
			Garrimex.SceneManager.LoadScene(mNextScene);
			mStep = STEP.NONE;
			break;
		}
	}

	//------------------------------------------------------------------
	void init()
	{
		// 背景
		mAe[(int)AEDATA.BG].Play();
		// タイトル表示
		mAe[(int)AEDATA.TITLE].Play();
		// ホーム
		mAe[(int)AEDATA.TOP]["YesBtnText"].String = OriginData.SysTexts["BACKUP_BTN_TEXT1"];
		mAe[(int)AEDATA.TOP]["NoBtnText"].String = OriginData.SysTexts["BACKUP_BACK_BTN"];
		mAe[(int)AEDATA.TOP]["Text"].String = OriginData.SysTexts["BACKUP_CREATE"];

		// 出力
		mAe[(int)AEDATA.OUTPUT]["CopyBtnText"].String = OriginData.SysTexts["BACKUP_COPY_BTN"];
		mAe[(int)AEDATA.OUTPUT]["AgainBtnText"].String = OriginData.SysTexts["BACKUP_AGAIN_BTN"];
		mAe[(int)AEDATA.OUTPUT]["BackBtnText"].String = OriginData.SysTexts["BACKUP_BACK_BTN"];
		mAe[(int)AEDATA.OUTPUT]["IdTitleText"].String = OriginData.SysTexts["BACKUP_ID_TITLE"];

		// 選択
	    mAe[(int)AEDATA.SELECT]["InheritanceText"].String = OriginData.SysTexts["BACKUP_TAKEOVER_ID"];
		mAe[(int)AEDATA.SELECT]["GooglePlayText"].String = OriginData.SysTexts["BACKUP_GOOGLEPLAY"];
		mAe[(int)AEDATA.SELECT]["BackBtnText"].String = OriginData.SysTexts["BACKUP_BACK_BTN"];

		// パスワード
		mAe[(int)AEDATA.PASSWORD]["GuideText"].String = OriginData.SysTexts["BACKUP_PASSWORD_GUIDE"];
		mAe[(int)AEDATA.PASSWORD]["GuideText2"].String = OriginData.SysTexts["BACKUP_PASSWORD_GUIDE2"];
		mAe[(int)AEDATA.PASSWORD]["BackBtnText"].String = OriginData.SysTexts["BACKUP_BACK_BTN"];
		mAe[(int)AEDATA.PASSWORD]["OutputBtnText"].String = OriginData.SysTexts["BACKUP_OUTPUT_BTN"];

		// ロード終了
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		// 初期データの表示
		mAe[(int)AEDATA.SELECT].Play();

		mState = STATE.SELECT_BACKUP;
	}

	/// <summary>
	/// Runs once per frame through mTask. It handles taps for the current state, then draws all
	/// panels whatever the state is.
	/// </summary>
	void UpdateGame()
	{
		switch(mState)
		{
		case STATE.SELECT_BACKUP:
			// 引継ぎリボンボタン
			if (mAe[(int)AEDATA.SELECT]["InheritanceBtn"].Tap)
			{
				SePlayer.Play("Se/sysse0002");
				mAe[(int)AEDATA.SELECT].Stop();
				mState = STATE.NONE;

				// State is NONE until the check returns. If it succeeds, the returned ID is shown
				// right away. Otherwise the password entry panel opens, with no error message.
				CheckPasswordExist(() =>
				{
					mAe[(int)AEDATA.OUTPUT]["Id"].String = mTakeOverId;
					mAe[(int)AEDATA.OUTPUT]["Id"].Environment.EdgeTable = null;
					mAe[(int)AEDATA.OUTPUT].Play();

					mState = STATE.TAKEOVER_ID_CONFIRM;
				},
				() => {
					mAe[(int)AEDATA.PASSWORD].Play();
					mState = STATE.INPUT_PASSWORD;
				});
			}
			// GooglePlayボタン
			else if( mAe[(int)AEDATA.SELECT]["GooglePlayBtn"].Tap )
			{
				MessageBox.PlayDialogOK("メンテナンス\n\nGooglePlayGameServiceはただいま使用できません。", ()=>{});
			}
			// 戻る
			else if( mAe[(int)AEDATA.SELECT]["BackBtn"].Tap )
			{
				SePlayer.Play("Se/sysse0003");
				mState = STATE.END;
			}
			break;
		case STATE.INPUT_PASSWORD:
			if( mAe[(int)AEDATA.PASSWORD]["TextBox"].Tap ) {
				TouchEffect.Se = "Se/sysse0002";
				// Opens the keyboard with a 12-character limit, matching the upper bound checked
				// at OutputBtn, and preloads the current first password.
				mInputText.Open(12, TouchScreenKeyboardType.NumbersAndPunctuation, false, false, true, false, string.Empty);
				mInputText.Text = mTakeOverPW1;
				mState = STATE.INPUT_PASSWORD1_WAIT;
			}
			else if( mAe[(int)AEDATA.PASSWORD]["TextBox2"].Tap ) {
				TouchEffect.Se = "Se/sysse0002";
				mInputText.Open(12, TouchScreenKeyboardType.NumbersAndPunctuation, false, false, true, false, string.Empty);
				mInputText.Text = mTakeOverPW2;
				mState = STATE.INPUT_PASSWORD2_WAIT;
			}
			else if( mAe[(int)AEDATA.PASSWORD]["OutputBtn"].Tap ) {
				TouchEffect.Se = "Se/sysse0002";

				mState = STATE.NONE;
				// The match check runs before the length check, so two different 3-character
				// entries show the mismatch message, not the length error.
				if (mTakeOverPW1 != mTakeOverPW2)
				{
					mState = STATE.NONE;
					MessageBox.PlayDialogOK(OriginData.SysTexts["BACKUP_PASSWORD_INVALID"], ()=>{ mState = STATE.INPUT_PASSWORD; });
				}
				else if (4 <= mTakeOverPW1.Length &&  mTakeOverPW1.Length <= 12)
				{
					RegistPassword(mTakeOverPW1, () =>
					{
						mAe[(int)AEDATA.OUTPUT]["Id"].String = mTakeOverId;
						mAe[(int)AEDATA.OUTPUT]["Id"].Environment.EdgeTable = null;
						mAe[(int)AEDATA.PASSWORD].Stop();
						mAe[(int)AEDATA.OUTPUT].Play();

						mState = STATE.TAKEOVER_ID_CONFIRM;
					},
					()=>{ mState = STATE.INPUT_PASSWORD; });
				}
				else
				{
					mState = STATE.NONE;
					OpenErrorMsg(ERROR.WORD_COUNT_FALSE , () => { mState = STATE.INPUT_PASSWORD;});
				}
			}
			else if( mAe[(int)AEDATA.PASSWORD]["CautionBtn"].Tap ) {
				TouchEffect.Se = "Se/sysse0002";
				string url = OriginData.Url.ServerSwitch("CAUTION_TO");
				// The web view's close callback returns to INPUT_PASSWORD. The same pattern is
				// used by the other detail buttons.
				FullWebView.Open( url, true, ()=>{mState = STATE.INPUT_PASSWORD;}, "WebView");
			}
			else if( mAe[(int)AEDATA.PASSWORD]["BackBtn"].Tap ) {
				TouchEffect.Se = "Se/sysse0003";
				mAe[(int)AEDATA.PASSWORD].Stop();
				mAe[(int)AEDATA.SELECT].Play();
				mState = STATE.SELECT_BACKUP;

				// Leaving the password panel discards both entries and their masked displays, so
				// reopening it starts empty.
				mTakeOverPW1 = string.Empty;
				mTakeOverPW2 = string.Empty;
				mAe[(int)AEDATA.PASSWORD]["Pass"].String = string.Empty;
				mAe[(int)AEDATA.PASSWORD]["Pass2"].String = string.Empty;
			}
			break;
		case STATE.INPUT_PASSWORD1_WAIT:
			// Waits for the keyboard to finish, stores the plain text and shows only a mask of the
			// same length.
			if (mInputText.IsDone())
			{
				mState = STATE.INPUT_PASSWORD;

				mTakeOverPW1 = mInputText.Text;
				mAe[(int)AEDATA.PASSWORD]["Pass"].String = StringSecret( mInputText.Text );
				mAe[(int)AEDATA.PASSWORD]["Pass"].Environment.EdgeTable = null;
				// Cleared so the next box does not start with this entry's text.
				mInputText.Text = string.Empty;
			}
			break;
		case STATE.INPUT_PASSWORD2_WAIT:

			if (mInputText.IsDone()) {
				mState = STATE.INPUT_PASSWORD;

				mTakeOverPW2 = mInputText.Text;
				mAe[(int)AEDATA.PASSWORD]["Pass2"].String = StringSecret( mInputText.Text );
				mAe[(int)AEDATA.PASSWORD]["Pass2"].Environment.EdgeTable = null;
				mInputText.Text = string.Empty;
			}
			break;
		case STATE.TAKEOVER_ID_CONFIRM:
			if (mAe[(int)AEDATA.OUTPUT]["CopyBtn"].Tap) {
				SePlayer.Play("Se/sysse0002");
				// Copies the plain takeover ID, not the displayed panel text.
				ClipBoard.SetText( mTakeOverId );
			}
			else if( mAe[(int)AEDATA.OUTPUT]["AgainBtn"].Tap ) {
				SePlayer.Play("Se/sysse0002");
				mState = STATE.NONE;

				// Both success and failure return to the confirm state. Only success replaces the
				// displayed ID.
				CodeReissue(()=>
				{
					mAe[(int)AEDATA.OUTPUT]["Id"].String = mTakeOverId;
					mAe[(int)AEDATA.OUTPUT]["Id"].Environment.EdgeTable = null;

					mState = STATE.TAKEOVER_ID_CONFIRM;
				},
				() => {mState = STATE.TAKEOVER_ID_CONFIRM;});
			}
			else if( mAe[(int)AEDATA.OUTPUT]["BackBtn"].Tap ) {
				SePlayer.Play("Se/sysse0002");
				mState = STATE.END;
			}
			else if (mAe[(int)AEDATA.OUTPUT]["DetailBtn"].Tap) {
				SePlayer.Play("Se/sysse0002");
				string url = OriginData.Url.ServerSwitch("CAUTION_TO");
				FullWebView.Open(url, true, () => { mState = STATE.TAKEOVER_ID_CONFIRM; }, "WebView");
			}
			break;
		case STATE.BACKUP_GP:

			if (mAe[(int)AEDATA.TOP]["DetailBtn"].Tap) {
				SePlayer.Play("Se/sysse0002");
				string url = OriginData.Url.ServerSwitch("CAUTION_GP");
				FullWebView.Open(url, true, ()=>{mState = STATE.BACKUP_GP;}, "WebView");
			}
			else if (mAe[(int)AEDATA.TOP]["NoBtn"].Tap) {
				SePlayer.Play("Se/sysse0003");
				mAe[(int)AEDATA.TOP].Stop();
				mAe[(int)AEDATA.SELECT].Play();
				mState = STATE.SELECT_BACKUP;
			}
			else if (mAe[(int)AEDATA.TOP]["YesBtn"].Tap) {
				SePlayer.Play("Se/sysse0002");
				mState = STATE.NONE;

				// The callback moves to BACKUP_CREATE_TAKEOVER_ID only after the takeover ID call
				// reports back.
				UserData.Root.CreateTakeoverId(()=>{mState = STATE.BACKUP_CREATE_TAKEOVER_ID;});
			}

			break;
		case STATE.BACKUP_CREATE_TAKEOVER_ID:
			// Logs out before logging in, so authentication starts fresh. The next state polls
			// until the login stops being busy.
			GooglePlayGamesAccess.Logout();
			GooglePlayGamesAccess.Login();

			mState = STATE.BACKUP_GP_AUTH;
			break;
		case STATE.BACKUP_GP_AUTH:
			if( GooglePlayGamesAccess.IsBusy ) {
				break;
			}
			// If authentication fails, the error dialog returns to BACKUP_GP. If the save later
			// fails, its dialog returns to SELECT_BACKUP instead.
			if( GooglePlayGamesAccess.IsAuth ) {
				GooglePlayGamesAccess.Save();

				mState = STATE.BACKUP_GP_SAVE;
			} else {
				mState = STATE.NONE;
				MessageBox.PlayDialogOK(OriginData.SysTexts["BACKUP_NG_1"], ()=>{mState = STATE.BACKUP_GP;});
			}
			break;

		case STATE.BACKUP_GP_SAVE:
			if( GooglePlayGamesAccess.IsBusy ) {
				break;
			}
			if( !GooglePlayGamesAccess.IsError ) {
				mState = STATE.BACKUP_GP_EMAIL;
			} else {
				mState = STATE.NONE;
				MessageBox.PlayDialogOK(OriginData.SysTexts["BACKUP_NG_2"], ()=>{mState = STATE.SELECT_BACKUP;});
			}
			break;

		case STATE.BACKUP_GP_EMAIL:
			mState = STATE.NONE;
			// Shows the success text with the account email filled in and relabels the OK button
			// before the user closes it. Closing it ends the scene.
			MessageBox.PlayDialogOK(string.Format(OriginData.SysTexts["BACKUP_OK"], GooglePlayGamesAccess.Email), ()=>{ mState = STATE.END;});
			MessageBox.LabelOk = OriginData.SysTexts["BACKUP_BACK_BTN"];
			break;

		case STATE.BACKUP_CAUTION:
			break;
		case STATE.END:
			// Hands control back to UpdateMain, which begins the exit fade on its next pass.
			mStep = STEP.END;
			mState = STATE.NONE;
			break;
		}

		if( mAe != null ) {
			// Aeの表示
			Graphic.SetLayer( Layer.BACK );
			// Slot 0 is BG, drawn alone on the back layer. The title is drawn after the other
			// panels on the main layer.
			mAe[0].Disp();
			Graphic.SetLayer( Layer.MAIN );
	
			mAe[(int)AEDATA.TOP].Disp();
			mAe[(int)AEDATA.SELECT].Disp();
			mAe[(int)AEDATA.OUTPUT].Disp();
			mAe[(int)AEDATA.PASSWORD].Disp();

			mAe[(int)AEDATA.TITLE].Disp();
		}

	}

    void OnGUI() {
        // Forwards GUI events to the input helper, which needs them to run the on-screen text
        // entry.
        mInputText.UpdateOnGUI();
    }



	/// <summary>
	/// Returns one replacement character for each input character. For example, "abcd" becomes four
	/// '●' characters.
	/// </summary>
	string StringSecret(string text, char replace = '●')
	{
		return new string(replace, text.Length);
	}

	/// <summary>
	/// Maps an error code to its message. SUCCESS or any other value not listed gives an empty
	/// message, and a null callback is skipped when the dialog closes.
	/// </summary>
	void OpenErrorMsg(ERROR err, Action cb)
	{
		string text = string.Empty;
		switch(err)
		{
		case ERROR.PASS_NOT_MATCH:
			text = OriginData.SysTexts["BACKUP_PASS_NOT_MATCH"];
			break;
		case ERROR.PASS_NOT_ALPHANUMERIC:
			text = OriginData.SysTexts["BACKUP_PASS_NOT_ALPHANUMERIC"];
			break;
		case ERROR.DATA_NOT_EXIST:
			text = OriginData.SysTexts["BACKUP_DATA_NOT_EXIST"];
			break;
		case ERROR.WORD_COUNT_FALSE:
			text = OriginData.SysTexts["BACKUP_WORD_COUNT_FALSE"];
			break;
		}

		MessageBox.PlayDialogOK(text, () => { if (cb!=null) cb(); });
	}

	void RegistPassword(string pass, Action success_cb, Action failed_cb)
	{
		// The request is queued, not sent at once, and its result is read from BaseAPI's shared
		// response fields inside the completion callback.
		BaseAPI.AddQueue(() =>
		{
			WebAPI.ChangeLog.pass_regist(pass, () =>
			{
				var result = (ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( result == ERROR.SUCCESS)
				{
					// The ID is stored before success_cb runs, because the callbacks display
					// mTakeOverId.
					mTakeOverId = BaseAPI.getString(BaseAPI.DATA.CODE);
					if (success_cb != null) success_cb();
				}
				else
				{
					// Blocks input while the error dialog is open. failed_cb runs only when the
					// dialog is closed.
					mState = Backup.STATE.NONE;
					OpenErrorMsg(result , failed_cb);
				}
			}, null);
		});

	}

	/// <summary>
	/// Same queue and response pattern as RegistPassword, but failure calls failed_cb directly
	/// without showing an error dialog.
	/// </summary>
	void CheckPasswordExist(Action success_cb, Action failed_cb)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.ChangeLog.pass_exist_check(() =>
			{
				var result = (ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( result == ERROR.SUCCESS)
				{
					mTakeOverId = BaseAPI.getString(BaseAPI.DATA.CODE);
					if (success_cb != null) success_cb();
				}
				else
				{
					mState = Backup.STATE.NONE;
					if ( failed_cb != null ) failed_cb();
				}
			}, null);
		});
	}

	/// <summary>
	/// Asks the server for a new takeover ID. On success it overwrites mTakeOverId, and on failure
	/// it shows the mapped error before failed_cb runs.
	/// </summary>
	void CodeReissue(Action success_cb, Action failed_cb)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.ChangeLog.code_reissue(() =>
			{
				var result = (ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( result == ERROR.SUCCESS)
				{
					mTakeOverId = BaseAPI.getString(BaseAPI.DATA.CODE);
					if (success_cb != null) success_cb();
				}
				else
				{
					mState = Backup.STATE.NONE;
					OpenErrorMsg(result, failed_cb);
				}
			}, null);
		});
	}
}
