// Stand-in for the movie-player plug-in: no video is decoded; a movie loads, shows its first frame and ends as if played.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public delegate void VideoEnd();
	public delegate void VideoReady();
	public delegate void VideoFirstFrameReady();

	public string m_strFileName;
	public bool m_bAutoPlay = true;
	public bool m_bLoop;
	public VideoEnd OnEnd;
	public VideoReady OnReady;
	public VideoFirstFrameReady OnVideoFirstFrameReady;

	bool mLoaded;
	bool mPlaying;
	bool mFirstFrame;

	public Texture GetVideoTexture() { return null; }
	public void SetVolume(float volume) { }

	public void Play()
	{
		mPlaying = true;
	}

	public void Stop()
	{
		mPlaying = false;
		mFirstFrame = false;
	}

	/// <summary>Frame after creation: loaded (OnReady); then, once playing: first frame, and next frame the end (unless looping).</summary>
	void Update()
	{
		if (!mLoaded)
		{
			mLoaded = true;
			if (OnReady != null) OnReady();
			if (m_bAutoPlay) mPlaying = true;
			return;
		}
		if (!mPlaying) return;
		if (!mFirstFrame)
		{
			mFirstFrame = true;
			if (OnVideoFirstFrameReady != null) OnVideoFirstFrameReady();
			return;
		}
		if (m_bLoop) return;
		mPlaying = false;
		mFirstFrame = false;
		if (OnEnd != null) OnEnd();
	}
}
