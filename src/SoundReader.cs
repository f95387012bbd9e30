/*
 * Loads one AudioClip packed in an asset bundle whose bytes come from AssetManager.Reader. The
 * load runs either at once with Read, or in steps with ReadAsync followed by Update calls until
 * Clip is non-null. Update walks through LOAD_AB, CREATE_AB and LOAD_CLIP. The bundle stays loaded
 * until Unload or the next load.
 */
using UnityEngine;

public class SoundReader
{
	// 読み込み状態
	private enum State {
		NONE,			// なし
		LOAD_AB,		// アセットバンド読み込み中
		CREATE_AB,		// アセットバンド作成中
		LOAD_CLIP,		// AudioClip読み込み中
	}
	private State state_ = State.NONE;

	protected AssetBundleCreateRequest abcr_;
	protected AssetBundleRequest abr_;
	protected AssetBundle bundle_;
	protected AudioClip clip_;

	// アセット読み込み
	protected AssetManager.Reader reader_;
	public SoundReader() {
		reader_ = new AssetManager.Reader();
	}

	public AudioClip Read( int grp, Id id )
	{
		Unload();
		byte[] bytes = reader_.Read( grp, id );
		bundle_ = AssetBundle.LoadFromMemory( bytes );
		clip_ = bundle_.LoadAsset( bundle_.GetAllAssetNames()[0] ) as AudioClip;
		return clip_;
	}

	public void ReadAsync( int grp, Id id )
	{
		reader_.ReadAsync( grp, id );
		state_ = State.LOAD_AB;
	}

	public void Update()
	{
		// A step that finishes breaks out of the switch and loops again, so several stages can
		// complete in one call; each wait returns until the next call.
		for( ; ; ) {
			switch( state_ ) {
			case State.LOAD_AB:
				Unload();
				byte[] bytes = reader_.CheckAsync();
				if( bytes == null ) {
					return;
				}
				abcr_ = AssetBundle.LoadFromMemoryAsync( bytes );
				state_ = State.CREATE_AB;
				break;
			case State.CREATE_AB:
				if( abcr_.isDone == false ) {
					return;
				}
				bundle_ = abcr_.assetBundle;
				abcr_ = null;
				// If the bundle fails to load, the load ends with Clip still null.
				if( !bundle_ ) {
					state_ = State.NONE;
					return;
				}
				abr_ = bundle_.LoadAllAssetsAsync();
				state_ = State.LOAD_CLIP;
				break;
			case State.LOAD_CLIP:
				if( abr_.isDone == false ) {
					return;
				}
				clip_ = abr_.allAssets[0] as AudioClip;
				abr_ = null;
				state_ = State.NONE;
				return;
			case State.NONE:
				return;
			}
		}
	}

	public void Unload()
	{
		if( bundle_ != null ) {
			bundle_.Unload( true );
			bundle_ = null;
			clip_ = null;
		}
	}

	// 波形データ
	public AudioClip Clip {
		get { return clip_; }
	}

	public void OnDestroy()
	{
		Unload();
		reader_.OnDestroy();
		reader_ = null;
		abcr_ = null;
		abr_ = null;
	}
}
