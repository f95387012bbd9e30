/*
 * Singleton that plays a touch animation at the first touch point each time it is pressed, and
 * plays a queued sound effect. Init creates it, loading the player and registering UpdateMain as a
 * task; OnDestroy stops the task and frees the player. Other code sets Se, and the next UpdateMain
 * plays that sound once and clears it.
 */
using UnityEngine;
using Garrimex;

//==============================================================================
/**
@brief		タッチエフェクト.
*/
//==============================================================================
public class TouchEffect
{
	private static TouchEffect	Instance_	= null;
	public const string TapSe = "Se/sysse0010";

	AePlayer					aeplayer_;		//!< エフェクトプレイヤー.
	Task						task_;			//!< タスク.
	private static string		tapse_;
	private static bool			tapon_;

	/// <summary>コンストラクタ.</summary>
	TouchEffect()
	{
		aeplayer_		= Loader.AePlayer.CreateDirect("PkgAe/TouchEffect", "PkgAtlas/TouchEffect");
		Loader.AeBinary.Clear(true);
		tapse_ = null;
		tapon_ = false;
		task_			= new Task(UpdateMain, Priority.USER_TOUCH_EFFECT);
	}

	public static string Se
	{
		get { return tapse_; }
		set
		{
			tapse_ = value;
			tapon_ = false;
		}
	}

	/// <summary>初期化.</summary>
	public static void Init()
	{
		if(Instance_ == null)
		{
			Instance_	= new TouchEffect();
		}
	}

	/// <summary>破棄.</summary>
	public static void OnDestroy()
	{
		if(Instance_ != null)
		{
			Instance_.Delete();
			Instance_ = null;
		}
	}

	void Delete()
	{
		tapse_ = null;
		tapon_ = false;

		if(task_ != null)
		{
			task_.Clear();
			task_ = null;
		}

		if(aeplayer_ != null)
		{
			aeplayer_.Stop();
			aeplayer_.Delete();
			aeplayer_	= null;
		}
	}

	void UpdateMain()
	{
		// Touch input is forced on during the check, so the effect still appears while other code
		// has touch disabled; the previous setting is restored at the end.
		bool bak = Garrimex.Touch.Enable;
		Garrimex.Touch.Enable = true;
		// タッチ.
		if(Garrimex.Touch.Edge(0))
		{
			aeplayer_.X			= Garrimex.Touch.X(0);
			aeplayer_.Y			= Garrimex.Touch.Y(0);
			aeplayer_.Loop		= false;
			aeplayer_.UnscaleTime = true;
			aeplayer_.Play();
			tapon_ = true;
		}

		if(aeplayer_.Active && aeplayer_.EndFrame)
		{
			aeplayer_.Stop();
		}

		// Drawn in the LOADER layer, after which MAIN is restored.
		Graphic.SetLayer(Layer.LOADER);
				aeplayer_.Disp();
		Graphic.SetLayer(Layer.MAIN);
		Garrimex.Touch.Enable = bak;
		if(!string.IsNullOrEmpty(Se))
		{
			SePlayer.Play(Se);
			Se = null;
		}
	}
};
