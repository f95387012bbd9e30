/*
 * Plays one background music track at a time through a static state machine that Update advances
 * each frame. Play and Stop only fade out the current player and record a request. Update then
 * loads the requested track asynchronously through a SoundReader and starts it. It waits until the
 * player goes inactive and unloads the bundle before it takes the next request. Init must run
 * before Update, because the WAIT step uses the reader.
 */
using UnityEngine;

internal class BgmPlayer
{
	// 再生状態
	private enum State
	{
		WAIT	= 0,
		ASYNC	= 1,
		PLAY	= 2,
		FADE	= 3,
		UNLOAD	= 4,
	}
	private static State	state_ = State.WAIT;
	private static Id		id_ = Id.UNDEFINE;
	private static Id		id_play_ = Id.UNDEFINE;
	private static bool		loop_;
	private static bool		stop_;
	private static Garrimex.Sound.Player player_;

	// サウンドファイル読み込みクラス
	private static SoundReader reader_;

	/// <summary>
	/// 再生
	/// </summary>
	public static void Play( Id id, float time = 0.5f, bool loop = true )
	{
		// A repeat request for the track that is already loading or playing is ignored, so the
		// track does not restart.
		if( id_play_ == id ) { return; }
		if( player_ != null ) {
			player_.Stop( time );
		}
		// Cleared even while the track is still loading, since that load is cancelled below.
		id_play_ = Id.UNDEFINE;
		id_ = id;
		loop_ = loop;
		// Marks any load in flight as stale. When that clip arrives, ASYNC unloads it instead of
		// playing it, and WAIT then picks up the new id.
		stop_ = true;
	}
	public static void Play( string name, float time = 0.5f, bool loop = true )
	{
		Play( AssetManager.NameToId( 3, name ), time, loop );
	}

	/// <summary>
	/// 停止
	/// </summary>
	public static void Stop( float time = 0f )
	{
		if( player_ != null ) {
			player_.Stop ( time );
		}
		id_play_ = Id.UNDEFINE;
		id_ = Id.UNDEFINE;
		stop_ = true;
	}

	/// <summary>
	/// 再生状態
	/// </summary>
	public static bool Active {
		get { return state_ != State.WAIT || id_ != Id.UNDEFINE; }
	}

	/// <summary>
	/// BGM初期化
	/// </summary>
	public static void Init()
	{
		reader_ = new SoundReader();
	}

	/// <summary>
	/// BGM終了
	/// </summary>
	public static void OnDestroy()
	{
		Stop( 0f );
		if( reader_ != null ) {
			reader_.OnDestroy();
			reader_ = null;
		}
		state_ = State.WAIT;
	}

	/// <summary>
	/// BGM更新
	/// </summary>
	public static void Update()
	{
		switch( state_ ) {
		case State.WAIT:
			if( id_ != Id.UNDEFINE ) { // 再生待ち状態なら
				reader_.ReadAsync( 3, id_ );
				id_play_ = id_;
				id_ = Id.UNDEFINE;
				state_ = State.ASYNC;
				stop_ = false;
			}
			break;
		case State.ASYNC:
			reader_.Update();
			if( reader_.Clip != null ) {
				if( stop_ == true ) {
					state_ = State.UNLOAD;
				} else {
					player_ = Garrimex.Bgm.Play ( reader_.Clip, loop_ );
					state_ = State.PLAY;
				}
			}
			break;
		case State.PLAY:
			// The player becomes inactive after a Stop fade or when a non-looping track ends; in
			// either case the bundle is then unloaded.
			if( player_.Active == false ) {
				player_ = null;
				id_play_ = Id.UNDEFINE;
				state_ = State.UNLOAD;
			}
			break;
		case State.UNLOAD:
			reader_.Unload();
			state_ = State.WAIT;
			break;
		}
	}
}
