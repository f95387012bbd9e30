/*
 * Wraps a movie played by a MediaPlayerCtrl prefab so it can be drawn as a sprite. Create returns
 * at once and starts InitCoroutine, which waits for any stream file to be installed, then
 * instantiates and configures the prefab. Until that coroutine sets mpc_, Play and Stop only
 * record IsActive, Disp draws nothing and Texture is null. Delete may come at any time, and the
 * deleted_ flag keeps the coroutine from building the object afterwards.
 */
using System.Collections;
using UnityEngine;

public class MoviePlayer
{
	GameObject		go_;
	MediaPlayerCtrl	mpc_;
	Garrimex.Position4	uv_;

	float			volume_;
	bool			deleted_;

	MoviePlayer( string prefab, bool auto_play, bool loop, string file,
		float volume )
	{
		IsActive	= false;
		IsReady		= false;
		volume_		= volume;
		// The coroutine runs on Garrimex.Sys.Instance, so construction never waits for loading.
		Garrimex.Sys.Instance.StartCoroutine(
			InitCoroutine( prefab, auto_play, loop, file ) );
	}

	public static MoviePlayer Create(
		string prefab, bool auto_play = true, bool loop = true, string file = null, float volume = 1f )
	{
		return new MoviePlayer( prefab, auto_play, loop, file, volume );
	}

	public void Delete()
	{
		if( go_ != null ){
			Garrimex.UnityEx.Delete( go_ );
		}
		mpc_ = null;
		deleted_ = true;
	}

	public void Disp()
	{
		if( IsActive ){
			if( mpc_ == null ) return;
			var tex = mpc_.GetVideoTexture() as Texture2D;
			if( tex == null ) return;
			// Without arguments the movie fills a 1920 by 1080 area from (0, 0).
			Garrimex.Sprite.Disp( tex,
				0, 0, 1920, 1080, ref uv_, Garrimex.Attribute.NORMAL );
		}
	}

	public void Disp( int x, int y, int w, int h )
	{
		if( IsActive ){
			if( mpc_ == null ) return;
			var tex = mpc_.GetVideoTexture() as Texture2D;
			if( tex == null ) return;
			Garrimex.Sprite.Disp( tex,
				x, y, w, h, ref uv_, Garrimex.Attribute.NORMAL );
		}
	}

	public void Disp( Garrimex.Rect rect )
	{
		if( IsActive ){
			if( mpc_ == null ) return;
			var tex = mpc_.GetVideoTexture() as Texture2D;
			if( tex == null ) return;
			Garrimex.Sprite.Disp( tex,
				rect, ref uv_, Garrimex.Attribute.NORMAL );
		}
	}

	public void Play()
	{
		IsActive = true;
		if( mpc_ != null ) mpc_.Play();
	}

	public void Stop()
	{
		IsActive = false;
		if( mpc_ != null ) mpc_.Stop();
	}

	public Texture Texture { get {
		return mpc_ != null ? mpc_.GetVideoTexture() : null;
	} }

	/// <summary>
	/// The setter uses mpc_ directly, so assign it only after InitCoroutine has set mpc_, for
	/// example once IsReady is true.
	/// </summary>
	public System.Action OnEnd {
		set { mpc_.OnEnd = new MediaPlayerCtrl.VideoEnd( value.Invoke ); }
	}

	public bool IsActive { get; private set; }
	public bool IsReady  { get; private set; }

	IEnumerator InitCoroutine(
		string prefab, bool auto_play, bool loop, string file )
	{
		if( file != null ){
			int no = AssetManager.StreamList.GetNameToNo( file );
			if( !( AssetManager.StreamList.ItemList[no].install ) ){
				AssetManager.StreamList.Install( no );
				while( !( AssetManager.StreamList.ItemList[no].install ) ){
					yield return null;
				}
			}
		}

		// A player deleted while its file was still installing stops here without instantiating
		// the prefab.
		if( deleted_ ) yield break;
		go_ = Object.Instantiate( Resources.Load<GameObject>( prefab ) );

		var mpc			= go_.GetComponent<MediaPlayerCtrl>();

		// UV corners (0,0), (1,0), (1,1), (0,1) map the whole video texture onto the quad.
		uv_				= new Garrimex.Position4(
			0f, 0f, 1f, 0f, 1f, 1f, 0f, 1f );
		// IsActive is already true if Play was called while the coroutine waited, so that earlier
		// call still starts playback.
		mpc.m_bAutoPlay	= auto_play || IsActive;
		if( auto_play ) IsActive = true;
		mpc.m_bLoop		= loop;
		if( file != null ){
			mpc.m_strFileName = "file://" +
				AssetManager.DataPath + "Stream/" + file;
		}

		mpc_			= mpc;

		mpc.OnReady = () => {
			IsReady = true;
		};
		mpc.OnVideoFirstFrameReady = () => {
			// Volume is applied once the first frame is ready.
			mpc_.SetVolume( volume_ );
		};
	}
}
