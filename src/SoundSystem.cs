/*
 * Brings up the audio players in order and drives them each frame. The coroutine starts BGM and
 * sound effects, waits for SePlayer to finish loading, then sets up voices and AudioPlayer. Only
 * after that does it create the task that calls BgmPlayer.Update and VoicePlayer.Update, since
 * both depend on their Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class SoundSystem
{
	public static int NowState = 0;

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Init()
	{
		Ready = false;
		Garrimex.Sys.Instance.StartCoroutine ( InitCoroutine() );
	}
	public static IEnumerator InitCoroutine()
	{
		BgmPlayer.Init();
		SePlayer.Init();
		NowState = 1;
		while( SePlayer.Ready == false ) {
			yield return null;
		}
		VoicePlayer.Init();
		AudioPlayer.Init();
		task_ = new Garrimex.Task( Update, Garrimex.Priority.USER_SOUND_SYSTEM );
		Ready = true;
	}

	/// <summary>
	/// 終了
	/// </summary>
	public static void OnDestroy()
	{
		// The task is cleared first, so Update no longer runs while the players are torn down.
		if( task_ != null ) {
			task_.Clear();
		}
		VoicePlayer.OnDestroy();
		SePlayer.OnDestroy();
		BgmPlayer.OnDestroy();
		AudioPlayer.OnDestroy();
		Ready = false;
	}

	/// <summary>
	/// 初期化済み?
	/// </summary>
	public static bool Ready {
		get;
		private set;
	}

	/// <summary>
	/// 更新
	/// </summary>
    private static void Update()
	{
		BgmPlayer.Update();
		VoicePlayer.Update();
	}

	/// <summary>
	/// タスク
	/// </summary>
	private static Garrimex.Task task_;
}
