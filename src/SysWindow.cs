/*
 * Shows a modal system window, either an OK or a YES/NO popup, plus a ticker banner, all through
 * static state. Init builds both window players and the ticker from one atlas. Create picks a
 * style and resets the text, labels and flags. Disp(true) starts an input task and a draw task and
 * turns global touch off. A tap records Tap, plays a sound effect and calls TapAction.
 * Disp(false), or AutoOff after a tap, closes the window one update later.
 */
using System.Collections.Generic;

public class SysWindow
{
	public enum STYLE
	{
		NONE = -1,
		OK = 0,
		YESNO,
		MAX,
	};
	public enum TAP
	{
		NONE = -1,
		OK = 0,
		YES,
		NO,
		MAX,
	};

	private const string SE_OPEN = "";
	private const string SE_OK   = "Se/sysse0002";
	private const string SE_YES  = "Se/sysse0002";
	private const string SE_NO   = "Se/sysse0003";

	// ウインドウ表示中か？
	public static STYLE Style {
		get; private set;
	}
	public static bool DispOn {
		get; private set;
	}

	// どのボタンが押されたか
	public static TAP Tap {
		get; private set;
	}

	// ボタンタップで自動で消去するか？
	public static bool AutoOff {
		get;
		set;
	}

	// ボタンが押されたら呼ばれる
	public static System.Action<TAP> TapAction {
		get;
		set;
	}

	// テキスト指定
	public static string Text {
		set {
			if( mAe == null ) {
				return;
			}
			if( value == null || value.Length <= 0 ) {
				mAe["MainText"].String = string.Empty;
			} else {
				mAe["MainText"].String = value;
			}
		}
	}

	// OKボタンを押せるようにするか？
	public static bool TapOkEnable {
		get; set;
	}

	// YESボタンを押せるようにするか？
	public static bool TapYesEnable {
		get; set;
	}

	// NOボタンを押せるようにするか？
	public static bool TapNoEnable {
		get; set;
	}

	// OKボタンラベル
	public static string LabelOk {
		set {
			if( mAe == null ) { return; }
			if( value == null || value.Length <= 0 ) {
				// A null or empty value restores the default label from OriginData.SysTexts; the
				// YES and NO labels below follow the same rule.
				mAe["TextOk"].String = OriginData.SysTexts["OK"];
			} else {
				mAe["TextOk"].String = value;
			}
		}
	}

	// ■■■【YES】ボタンラベル
	public static string LabelYes {
		set {
			if( mAe == null ) { return; }
			if( value == null || value.Length <= 0 ) {
				mAe["TextYes"].String = OriginData.SysTexts["YES"];
			} else {
				mAe["TextYes"].String = value;
			}
		}
	}

	// ■■■【NO】ボタンラベル
	public static string LabelNo {
		set {
			if( mAe == null ) { return; }
			if( value == null || value.Length <= 0 ) {
				mAe["TextNo"].String = OriginData.SysTexts["NO"];
			} else {
				mAe["TextNo"].String = value;
			}
		}
	}

	// ■■■アトラステクスチャ
	private static string atlas_name;
	private static Garrimex.Atlas atlas_;

	// ■■■AEプレイヤー
	private static Dictionary<STYLE, Garrimex.AePlayer>	ae_;
	private static Garrimex.AePlayer mAe;

	// ■■■ウインドウ生成
	public static void Create( STYLE style, bool auto_off = false )
	{
		if(IsActive == false) {
			return;
		}
		mAe = ae_[style];
		Style = style;
		Tap = TAP.NONE;
		AutoOff = auto_off;
		DispOn = false;
		TapOkEnable = true;
		TapYesEnable = true;
		TapNoEnable = true;
		TapAction = null;
		mAe["MainText"].String = string.Empty;
		switch( style ) {
		case STYLE.OK:
			LabelOk = null;
			break;
		case STYLE.YESNO:
			LabelYes = null;
			LabelNo = null;
			break;
		}
	}

	// ■■■描画
	private static Garrimex.Task mTaskUpdate = null;
	private static Garrimex.Task mTaskDisp = null;
	private static int wait_frm_;
	public static void Delete( bool instant = false )
	{
		// Instant deletion stops the animation, drops both tasks in this call and restores touch;
		// otherwise Disp(false) closes the window after one more update.
		if( instant == ( true ) ) {
			if( mTaskDisp != null ) {
				DispOn = false;
				mAe.Stop ();
				mTaskDisp.Clear();
				mTaskDisp = null;
			}
			if( mTaskUpdate != null ) {
				mTaskUpdate.Clear();
				mTaskUpdate = null;
			}
			Garrimex.Touch.Enable = true;
		} else {
			Disp( false );
		}
	}
	public static void Disp( bool on )
	{
		if( mAe == null ) {
			return;
		}
		if( on == true ) {
			// Both checks skip creation when the task already exists, so repeated Disp(true) calls
			// neither stack tasks nor replay the opening animation.
			if( mTaskUpdate == null ) {
				Tap = TAP.NONE;
				mTaskUpdate = new Garrimex.Task( UpdateMain, Garrimex.Priority.USER_POPUP_MAIN );
			}
			if( mTaskDisp == null ) {
				DispOn = true;
				mTaskDisp = new Garrimex.Task( UpdateDisp, Garrimex.Priority.USER_POPUP_DISP );
				mAe.Play();
				// オープンSE
				if( string.IsNullOrEmpty( SE_OPEN ) == false ) {
					SePlayer.Play( SE_OPEN );
				}
			}
			// Global touch stays off while the window is up; UpdateMain turns it on only around
			// its own button checks.
			Garrimex.Touch.Enable = false;
		} else {
			// The input task is swapped for UpdateEnd with wait_frm_ at 1. A repeat call while the
			// window is closing restarts that wait. With no input task, nothing happens.
			if( mTaskUpdate != null ) {
				mTaskUpdate.Clear();
				mTaskUpdate = null;
				wait_frm_ = 1;
				mTaskUpdate = new Garrimex.Task( UpdateEnd, Garrimex.Priority.USER_POPUP_MAIN );
			}
		}
	}

	// ■■■チッカー
	private static Garrimex.Task ticker_task_;
	private static Garrimex.AePlayer ticker_ae_;
	private static int ticker_frame_;
	private static bool ticker_end_flag_;
	private static float ticker_end_time_;
	private static float ticker_y_;
	public static void TickerSet( string text )
	{
		if( TickerBusy ) {
			return;
		}
		ticker_ae_["Ticker"].String = text;
		ticker_ae_.Play();
		// Display time in update frames grows with the text: 20 characters give 400 + 200 = 600
		// frames.
		ticker_frame_ = 400 + 10 * text.Length;
		ticker_ae_.Y = 0f;
		TickerBusy = true;
		ticker_end_flag_ = false;
	}

	// ■■■チッカー表示中か？
	public static bool TickerBusy
	{
		get; private set;
	}

	// ■■■初期化
	public static bool IsActive
	{
		get; private set;
	}
	public static bool Ready
	{
		get; private set;
	}
	public static void Init()
	{
		// IsActive stays false until every player is built, so Create ignores calls made during
		// Init.
		IsActive = false;

		atlas_name = "PkgAtlas/SysWindow";
		atlas_ = Loader.Atlas.CreateDirect( atlas_name, false, true );

		ae_ = new Dictionary<STYLE, Garrimex.AePlayer>();
		ae_.Add( STYLE.YESNO, Loader.AePlayer.CreateDirect( "PkgAe/SysWindow_01", atlas_name ) );
		ae_.Add( STYLE.OK, Loader.AePlayer.CreateDirect( "PkgAe/SysWindow_02", atlas_name ) );

		TickerInit();

		Loader.AeBinary.Clear( true );

		IsActive = true;
	}

	// ■■■終了
	public static void OnDestroy()
	{
		// The ticker player is deleted before Clear deletes the atlas it was created from.
		TickerClear();
		Clear();
	}
	private static void Clear()
	{
		IsActive = false;
		if( atlas_ != null ) {
			atlas_.Delete();
			atlas_ = null;
		}
		if( ae_ != null ) {
			foreach( Garrimex.AePlayer ae2 in ae_.Values ) {
				ae2.Delete();
			}
			ae_.Clear();
			ae_ = null;
		}
		if( atlas_name != null ) {
			Loader.Atlas.Clear( atlas_name );
			atlas_name = null;
		}
	}

	// ■■■各ウケタイプ共通ウインドウ 更新
	private static void UpdateMain()
	{
		string se_name = null;

		// Touch is enabled only for these button checks and disabled again at the end, so taps
		// reach the window and nothing else.
		Garrimex.Touch.Enable = true;

		// With AutoOff off, TapAction runs again on every update while Tap is set, but the sound
		// effect plays only in the frame of the tap.
		if( Tap == TAP.NONE ) {
			switch( Style )	{
			case STYLE.OK:
				if( TapOkEnable	&& mAe["ButtonOk"].Tap ) {
					se_name = SE_OK;
					Tap = TAP.OK;
				}
				break;
			case STYLE.YESNO:
				// NO is tested before YES, so if both report a tap in the same frame the answer is
				// NO.
				if( TapNoEnable	&& mAe["ButtonNo"].Tap ) {
					se_name = SE_NO;
					Tap = TAP.NO;
				} else if( TapYesEnable && mAe["ButtonYes"].Tap ) {
					se_name = SE_YES;
					Tap = TAP.YES;
				}
				break;
			}
		}
		if( Tap != TAP.NONE ) { // ボタンを押された
			if( string.IsNullOrEmpty( se_name ) == false ) {
				SePlayer.Play ( se_name );
			}
			if( TapAction != null ) { // デリゲートを呼び出す
				TapAction( Tap );
			}
			// 終了
			if( AutoOff ) { // オートオフなら消す
				Disp( false );
			}
		}

		Garrimex.Touch.Enable = false;
	}
	private static void UpdateEnd()
	{
		// Traced from Disp(false): the first call sees 1, blocks touch and counts down to 0. The
		// second call stops the animation, removes both tasks and re-enables touch.
		if( wait_frm_ <= 0 ) {
			if( mTaskDisp != null ) {
				DispOn = false;
				mAe.Stop ();
				mTaskDisp.Clear();
				mTaskDisp = null;
			}
			if( mTaskUpdate != null ) {
				mTaskUpdate.Clear();
				mTaskUpdate = null;
			}
			Garrimex.Touch.Enable = true;
		} else {
			Garrimex.Touch.Enable = false;
			wait_frm_ --;
		}
	}

	// ■■■各ウケタイプ共通ウインドウ 表示
	private static void UpdateDisp()
	{
		if( DispOn ) {
			// The window is drawn on the LOADER layer, then the layer is set back to MAIN for the
			// draws that follow.
			Garrimex.Graphic.SetLayer( Garrimex.Layer.LOADER );
			mAe.Disp();
			Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
		}
	}

	// ■■■チッカー初期化
	private static void TickerInit()
	{
		ticker_ae_ = Loader.AePlayer.CreateDirect( "PkgAe/Ticker", "PkgAtlas/SysWindow" );
		ticker_ae_.Loop = false;
		ticker_task_ = new Garrimex.Task( TickerUpdate, Garrimex.Priority.USER_POPUP_DISP );
		TickerBusy = false;
	}

	// ■■■チッカー終了
	private static void TickerClear()
	{
		if( ticker_task_ != null ) {
			ticker_task_.Clear();
			ticker_task_ = null;
		}
		if( ticker_ae_ != null ) {
			ticker_ae_.Delete();
			ticker_ae_ = null;
		}
	}

	// ■■■チッカー更新
	private static void TickerUpdate()
	{
		if( ticker_ae_ == null ) {
			return;
		}
		if( TickerBusy == false ) {
			return;
		}

		Garrimex.Graphic.SetLayer( Garrimex.Layer.LOADER );
		ticker_ae_.Disp();
		Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );

		if( ticker_end_flag_ == false ) {
			// Tapping the banner starts a 0.1 second slide to Y = -100, after which the ticker
			// ends.
			if( ticker_ae_["TickerFrame"].Tap ) {
				ticker_end_flag_ = true;
				ticker_end_time_ = 0.1f;
				ticker_y_ = -100f;
			}
		}
		if( ticker_end_flag_ ) {
			float dt = UnityEngine.Time.deltaTime;
			if( ticker_end_time_ <= dt ) {
				ticker_end_flag_ = false;
				ticker_ae_.Y = ticker_y_;
				// Setting the frame count to 0 lets the decrement below reach -1, so the ticker
				// stops on the next update.
				ticker_frame_ = 0;
			} else {
				// Moves by the fraction dt/remaining of the distance left, which makes the slide
				// linear. For example, from Y 0 with 0.1 s left and dt 0.025, Y becomes -25, then
				// -50.
				ticker_ae_.Y += ( ticker_y_ - ticker_ae_.Y ) * ( dt / ticker_end_time_ );
				ticker_end_time_ -= dt;
			}
		}

		if( ticker_frame_ < 0 ) {
			ticker_ae_.Stop();
			TickerBusy = false;
		}
		ticker_frame_ --;
	}

}
