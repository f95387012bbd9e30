/*
 * Plays voice clips on five channels, each a VoiceInstance with its own state machine. The clips
 * are loaded by a pool of five reference-counted readers that the channels share. Play and Stop
 * only stop the current player and queue a request. SoundSystem's task calls Update, which gives a
 * queued id a reader, waits for its clip, plays it and releases the reference when playback ends.
 * Init must run first, because every method indexes the arrays it builds; ch ranges from 0 to 4.
 */
using UnityEngine;

internal class VoicePlayer
{
	private static SoundReaderRef[] readers_;
	private static VoiceInstance[] instance_;

	/// <summary>
	/// 再生
	/// </summary>
	public static void Play( Id id, int ch = 0 )
	{
		instance_[ch].Play( id );
	}
	public static void Play( string name, int ch = 0 )
	{
		instance_[ch].Play( name );
	}

	/// <summary>
	/// 停止
	/// </summary>
	public static void Stop( float time = 0f, int ch = 0 )
	{
		instance_[ch].Stop( time );
	}

	/// <summary>
	/// 再生状態
	/// </summary>
	public static bool Active( int ch = 0 )
	{
		return instance_[ch].Active;
	}

	/// <summary>
	/// 再生中の音量
	/// </summary>
	public static float GetPlayingVolume( int ch = 0 )
	{
		return instance_[ch].GetPlayingVolume();
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Init()
	{
		readers_ = new SoundReaderRef[5];
		for( int i = 0; i < readers_.Length; i ++ ) {
			readers_[i] = new SoundReaderRef();
		}
		instance_ = new VoiceInstance[ 5 ];
		for( int i = 0; i < instance_.Length; i ++ ) {
			instance_[i] = new VoiceInstance( i );
		}
	}

	/// <summary>
	/// 終了
	/// </summary>
	public static void OnDestroy()
	{
		if( instance_ != null ) {
			foreach( VoiceInstance instance in instance_ ) { instance.OnDestroy(); }
			instance_ = null;
		}
		if( readers_ != null ) {
			foreach( SoundReaderRef rd in readers_ ) { rd.OnDestroy(); }
			readers_ = null;
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
    public static void Update()
	{
		foreach( VoiceInstance instance in instance_ ) {
			instance.Update();
		}
	}

	// ボイスインスタンス
	private class VoiceInstance
	{
		private enum State
		{
			WAIT	= 0,
			ASYNC	= 1,
			PLAY	= 2,
			END		= 3,
		}
		private State state_ = State.WAIT;
		private Id id_ = Id.UNDEFINE;
		private Garrimex.Sound.Player player_;
		private int ch_;
		private bool stop_;

		// サウンドファイル読み込みクラス
		SoundReaderRef reader_;

		public VoiceInstance( int ch )
		{
			ch_ = ch;
		}

		public void OnDestroy()
		{
			Stop();
			state_ = State.WAIT;
		}

		public void Play( Id id )
		{
			if( player_ != null ) {
				player_.Stop( 0f );
			}
			// stop_ marks a load already in flight as stale, so ASYNC drops its clip and the
			// queued id is taken up after END.
			stop_ = true;
			id_ = id;
		}
		public void Play( string name )
		{
			if( player_ != null ) {
				player_.Stop( 0f );
			}
			stop_ = true;
			id_ = AssetManager.NameToId( 6, name );
		}

		public void Stop( float time = 0f )
		{
			if( player_ != null ) {
				player_.Stop ( time );
			}
			stop_ = true;
			id_ = Id.UNDEFINE;
		}

		public bool Active {
			get { return state_ != State.WAIT || id_ != Id.UNDEFINE; }
		}

		public void Update()
		{
			switch( state_ ) {
			case State.WAIT:
				if( id_ != Id.UNDEFINE ) { // 再生待ち状態なら
					int idx = -1;
					// Prefers a reader already holding this id; otherwise it takes the first
					// reader with no references, which after the reordering below is the least
					// recently used.
					for( int i = 0; i < VoicePlayer.readers_.Length; i ++ ) {
						if( VoicePlayer.readers_[i].Id == id_ ) {
							idx = i; break;
						}
						if( idx < 0 && VoicePlayer.readers_[i].Ref == 0 ) {
							idx = i;
						}
					}
					reader_ = VoicePlayer.readers_[ idx ];
					// Moves the chosen reader to the end and shifts the rest left: picking B from
					// A B C D E gives A C D E B.
					for( int i = idx + 1; i < VoicePlayer.readers_.Length; i ++ ) {
						VoicePlayer.readers_[i-1] = VoicePlayer.readers_[i];
					}
					VoicePlayer.readers_[ VoicePlayer.readers_.Length - 1 ] = reader_;
					reader_.AddRefAsync( id_ );
					id_ = Id.UNDEFINE;
					state_ = State.ASYNC;
					stop_ = false;
				}
				break;
			case State.ASYNC:
				reader_.Update ();
				if( reader_.Clip != null ) {
					if( stop_ == true ) {
						state_ = State.END;
					} else {
						player_ = Garrimex.Voice.Play ( reader_.Clip, 1f, ch_ );
						state_ = State.PLAY;
					}
				}
				break;
			case State.PLAY:
				if( player_.Active == false ) {
					player_ = null;
					state_ = State.END;
				}
				break;
			case State.END:
				// Releases this channel's reference; the clip stays loaded until the reader is
				// taken again or destroyed.
				reader_.SubRef();
				reader_ = null;
				state_ = State.WAIT;
				break;
			}
		}

		// 波形データ
		private static float[] wave_data_ = new float[256];
		public float GetPlayingVolume()
		{
			if( player_ == null ) {
				return 0f;
			}
			player_.GetPlayingData ( wave_data_ );
			float vol = 0f;
			foreach( float d in wave_data_ ) {
				// The volume is the mean absolute value of 256 samples; for example, samples all
				// at ±0.5 give 0.5. The sample buffer is static and shared by every channel.
				vol += ( d > 0 ) ? d : -d;
			}
			vol *= ( 1.0f  / 256f );
			return vol;
		}
	}

	// 参照カウンタ付きサウンド読み込みクラス
	private class SoundReaderRef : SoundReader
	{
		public int		Ref;
		public Id		Id = global::Id.UNDEFINE;

		public SoundReaderRef() {}

		public void AddRefAsync( Id id )
		{
			// Only the first reference starts a load, unloading any clip from earlier use. Later
			// references share the clip, and a reader back at zero reloads even for the same id.
			if( Ref == 0 ) {
				if( this.Id != global::Id.UNDEFINE ) {
					Unload();
				}
				this.Id = id;
				ReadAsync( 6, id );
			}
			Ref ++;
		}

		public void SubRef()
		{
			Ref --;
		}
	}
}
