/*
 * Reruns the boot sequence on restart. Start tears down the per-startup user systems and creates a
 * fresh StartUp.Implement. UpdateMain then drives it each frame until it finishes, restores the
 * sleep timeout and loads the "_Start_" scene.
 */
using UnityEngine;
using Garrimex;

public class Restart : BaseScene
{
	StartUp.Implement impl_;

	public Restart()
	{
		
	}

	//--------------------------------
	// シングルスレッド
	//--------------------------------

	void Start()
	{
		Loader.Screen.Off();

		// ユーザーシステムの破棄
		UserEntry.OnDestroyAfterStartUp();
	
		// 再起動の場合はStartUpは起動しないので、ここで初期化
		impl_ = new StartUp.Implement ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		if (impl_ != null)
		{
			impl_.Update();
			if (!impl_.IsActive)
			{
				impl_.OnDestroy ();
				impl_ = null;
				Screen.sleepTimeout = SleepTimeout.SystemSetting;

				// メインシーンへ移行
				SceneManager.LoadScene ("_Start_");
			}
		}
	}

	// defineが広域すぎるので制限するためにC#で無効化
	[System.Diagnostics.Conditional("SX_DEBUG")]
	public static void DebugOn()
	{
	}
}
