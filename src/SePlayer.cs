/*
 * Loads all system sound effects from one asset bundle in a coroutine, then serves them by index
 * or by name. The coroutine reads the bundle bytes through AssetManager, creates the bundle and
 * loads every asset. Only then does it publish the array and dictionary and set Ready, so Play
 * returns null until loading is complete. Along the way it reports stages 2 to 4 through
 * SoundSystem.NowState.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

internal class SePlayer
{
	private static AudioClip[] clip_ = null;
	private static AssetBundle bundle_;
	private static Dictionary<string, AudioClip> clip_dic_;

	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="no">ID</param>
	/// <param name="pri">優先順位</param>
	/// <param name="vol">音量</param>
	/// <param name="loop">ループ</param>
	/// <returns>サウンドプレイヤーインスタンス</returns>
	public static Garrimex.Sound.Player Play( int no, int pri = 128, float vol = 1f, bool loop = false ) {
		// The index is the position of the clip in the order LoadAllAssets returned the assets.
		if( clip_ == null ) { return null; }
		return Garrimex.Se.Play ( clip_[no], pri, vol, loop );
	}
	public static Garrimex.Sound.Player Play( string name, int pri = 128, float vol = 1f, bool loop = false ) {
		if( clip_dic_ == null ) { return null; }
		return Garrimex.Se.Play ( clip_dic_[name], pri, vol, loop ); 
	}

	/// <summary>
	/// 初期化済み?
	/// </summary>
	public static bool Ready {
		get;
		private set;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Init()
	{
		Ready = false;
		Garrimex.Sys.Instance.StartCoroutine ( InitCoroutine() );
	}
	static IEnumerator InitCoroutine()
	{
		AssetManager.ReadAsync( 4, "Se/sysse" );
		SoundSystem.NowState = 2;
		byte[] bytes = null;
		for( ; ; ) {
			bytes = AssetManager.CheckAsync();
			if( bytes != null ) { break; }
			yield return null;
		}

		// アセットバンドルをロード
		SoundSystem.NowState = 3;
		AssetBundleCreateRequest abcr = AssetBundle.LoadFromMemoryAsync( bytes );
		while( abcr.isDone == false ) {
			yield return null;
		}
		bundle_ = abcr.assetBundle;

		UnityEngine.Object[] objs = bundle_.LoadAllAssets();
		AudioClip[] clip = new AudioClip[ objs.Length ];
		Dictionary<string, AudioClip> clip_dic = new Dictionary<string, AudioClip>();
		SoundSystem.NowState = 4;
		for( int i = 0; i < objs.Length; i ++ ) {
			AudioClip ac = objs[i] as AudioClip;
			clip[i] = ac;
			// Keys carry a "Se/" prefix, so a clip named sysse0002 is played as "Se/sysse0002",
			// the form SysWindow uses. A duplicate clip name makes Add throw.
			clip_dic.Add( "Se/" + ac.name, ac );
		}

		clip_ = clip;
		clip_dic_ = clip_dic;
		Ready = true;
	}

	/// <summary>
	/// 終了
	/// </summary>
	public static void OnDestroy()
	{
		clip_ = null;
		clip_dic_ = null;
		if( bundle_ != null ) {
			// Unload(true) also destroys the clips loaded from the bundle.
			bundle_.Unload ( true );
		}
	}

	public static void DebugOn()
	{
	}
}
