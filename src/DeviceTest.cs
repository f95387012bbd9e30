/*
 * Test scene that shows device information, driven one step per frame by UpdateMain. INIT starts a
 * fade-in when the loader screen is idle. FIN waits for the fade and the loader, then hides the
 * loader screen. MAIN then draws the OS, unique identifier and model each frame. The END, FOUT and
 * QUIT steps fade out and load the "Title" scene.
 */
using System;
using UnityEngine;
using Garrimex;


public class DeviceTest : BaseScene
{
	// ---------------------------------------------------------
	// Enumerations

	enum STEP {
		NONE = 0,
		INIT,
		FIN,
		MAIN,
		END,
		FOUT,
		QUIT,
	};


	// ---------------------------------------------------------
	// Variables
	STEP		mStep;
	bool		mUseLoader;

	Text.Environment mEnv;


	// Use this for initialization
	void Start () {
		mStep = STEP.INIT;
		mUseLoader = false;

		mEnv = new Text.Environment( 30, TextAlignment.Left, -1, 1, true );
	}

	public override void OnDestroy() {
		if ( mEnv!=null ) {
			mEnv = null;
		}

		base.OnDestroy();
	}

	void DrawInfo() {
		// y is reduced by H before each line is drawn, so lines land at 474, 436, 398 and 360.
		float	x, y, H = 38;

		x = -784;
		y = 512;
		Text.Disp( "----- Device Info -----", x, y -= H, mEnv );
		if( UserData.Device!=null )
		{
			Text.Disp( "OS=" + UserData.Device.OS, x, y -= H, mEnv );
			Text.Disp( "deviceUniqueIdentifier=" + UserData.Device.DUID, x, y -= H, mEnv );
			Text.Disp( "deviceModel=" + UserData.Device.DeviceModel, x, y -= H, mEnv );
		}
		else
		{
			Text.Disp( "Device can not Init. UserData.Device is null.", x, y -= H, mEnv );
		}
	}

	public override void UpdateMain() {
		switch ( mStep ) {
		// ----------------------------------------------
		case STEP.INIT:		// 初期化中
			// The step moves to FIN even when no fade was started because the loader was busy.
			if( !Loader.Screen.IsBusy )
			{
				Fade.In ( 0.5f );
			}
			mStep = STEP.FIN;

			break;
		case STEP.FIN:		// 初期化完了(完全ロード待ちも含む)
			if( !Fade.Check () && !Loader.Screen.IsWait )
			{
				Loader.Screen.Off();
				mStep = STEP.MAIN;
			}
			break;
		// ----------------------------------------------
		case STEP.MAIN:		// 表示処理
			DrawInfo();
			break;

		// ----------------------------------------------
		case STEP.END:
			// mUseLoader is false from Start, so this path fades out and shows no tips.
			if ( !mUseLoader ) {
				Fade.Out( 0.5f );
			}
			mStep = STEP.FOUT;
			break;
		case STEP.FOUT:		// 終了処理
			if ( !Fade.Check() ) {
				if ( mUseLoader ) {
					Loader.Screen.OnTips( OriginData.GetTips() );
				}
				mStep = STEP.QUIT;
			}
			break;
		case STEP.QUIT:		// タイトルへ
			SceneManager.LoadScene( "Title" );
			mStep = STEP.NONE;
			break;
		}
	}
}
