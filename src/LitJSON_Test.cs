/*
 * Test scene with the same fade and loader start-up steps, which then waits in IDOL. In READ it
 * polls JSON until IsDone. It then writes the URL and either the response text or the error into
 * mTextValue, puts only the URL header into mDataValue, closes JSON and returns to IDOL. END, FOUT
 * and QUIT fade out and load the "CCC" scene.
 */
using System;
using UnityEngine;
using Garrimex;


using LitJson;


public class LitJSON_Test : BaseScene
{
	// ---------------------------------------------------------
	// Enumerations

	enum STEP {
		NONE = 0,
		INIT,
		FIN,
		IDOL,
		READ,
		WRITE,
		END,
		FOUT,
		QUIT,
	};


	/// <summary>
	/// Plain data holder: every field is a string except production_at, which is a DateTime.
	/// </summary>
	public class RobotData
	{
		public string result;
		public string user_id;
		public string robot_id;
		public string robot_type;
		public string lv;
		public string hp;
		public string thruster;
		public DateTime production_at;
	}


	// ---------------------------------------------------------
	// Variables

	RobotData mData;

	STEP		mStep;
	bool		mUseLoader;

	string		mDataValue;
	string		mTextValue;



	// Use this for initialization
	void Start () {
		mStep = STEP.INIT;
		mUseLoader = false;

		mDataValue = string.Empty;
		mTextValue = string.Empty;
	}

	public override void OnDestroy() {
		base.OnDestroy();
	}

	public override void UpdateMain() {
		switch ( mStep ) {
		// ----------------------------------------------
		case STEP.INIT:		// 初期化中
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
				mStep = STEP.IDOL;
			}
			break;
		// ----------------------------------------------
		case STEP.IDOL:		// 通信待ち
			break;
		case STEP.READ:		// データ受信待ち
			if( JSON.IsDone ) {
				// A null ErrorMsg is taken as success. Any other value is shown after an "Error: "
				// prefix.
				if ( JSON.ErrorMsg==null ) {
					mTextValue = string.Empty;
					mTextValue += "URL:" + JSON.URL + "\n";
					mTextValue += "Read: Data\n\n";
					mTextValue += JSON.Text;

					// Gets only the URL and "Read: Data" header, never the response body.
					mDataValue = string.Empty;

					mDataValue = "URL:" + JSON.URL + "\n";
					mDataValue += "Read: Data\n\n";
				}
				else {
					mTextValue = string.Empty;
					mTextValue += "URL:" + JSON.URL + "\n";
					mTextValue += "Read: Data\n";

					mTextValue += "Error: " + JSON.ErrorMsg + "\n";
				}

				// Runs on both outcomes before returning to IDOL.
				JSON.Close();
				mStep = STEP.IDOL;
			}
			break;

		// ----------------------------------------------
		case STEP.WRITE:	// データ送信中
			break;

		// ----------------------------------------------
		case STEP.END:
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
		case STEP.QUIT:
			SceneManager.LoadScene( "CCC" );
			mStep = STEP.NONE;
			break;
		}
	}
}
