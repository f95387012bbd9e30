/*
 * Shows a looping connection animation on the loader layer and blocks touch input while the JSON,
 * base API or Google Play Games channel is busy, or while ForcePlay is set. Init creates one
 * shared instance. Its constructor loads the animation and registers UpdateMain as a dedicated
 * task. OnDestroy deletes that task and the animation.
 */
using LitJson;
using Garrimex;


public class ConnectingIcon
{
	public static	bool	ForcePlay;
	public static	bool	Visible;


	public	static	bool IsActive	{ get; private set; }

	Garrimex.AePlayer		mAe			= null;
	Task			mTask		= null;

	//---------------------------
	// メソッド
	//---------------------------
	static ConnectingIcon Instance_	= null;

	public static void Init()
	{
		ForcePlay = false;
		Visible = true;
		if (Instance_ == null) {
			Instance_	= new ConnectingIcon ();
		}
	}
	public static void OnDestroy()
	{
		if (Instance_ != null) {
			Instance_.Delete ();
			Instance_	= null;
		}
	}
	
	//---------------------------
	// メソッド
	//---------------------------
	// プライベート制限
	ConnectingIcon()
	{
		mAe				= Loader.AePlayer.CreateDirect ("PkgAe/Connection", "PkgAtlas/Connection");
		Loader.AeBinary.Clear (true);


		// 専用スレッドのタスク
		mTask			= new Task (UpdateMain, Garrimex.Priority.USER_CONNECTING_ICON);
	}

	void Delete()
	{
		if (mTask != null) {
			mTask.Clear ();
			mTask	= null;
		}
		if (mAe != null) {
			mAe.Delete ();
			mAe = null;
		}
	}

	void UpdateMain()
	{
		if (Garrimex.JSON.IsBusy || BaseAPI.IsBusy || GooglePlayGamesAccess.IsBusy || ForcePlay) {
			// Play and touch disabling run only on the switch from inactive to active, so the
			// animation is not restarted every frame.
			if( IsActive == false ){
				mAe.Play ();
				Garrimex.Touch.Enable		= false;
			}
			IsActive	= true;
		}else {
			if( IsActive ){
				mAe.Stop ();
				Garrimex.Touch.Enable		= true;
			}
			IsActive	= false;
		}
		// Visible only controls drawing, so touch stays disabled while active even if the icon is
		// hidden.
		if( IsActive == false ){
			return;
		}

		//---------------------
		// アンテナ描写
		if (Visible) {
			Garrimex.Graphic.SetLayer (Garrimex.Layer.LOADER);
			mAe.Disp ();
			Garrimex.Graphic.SetLayer (Garrimex.Layer.MAIN);
		}
	}
}
