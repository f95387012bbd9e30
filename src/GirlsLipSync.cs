using UnityEngine;
using Garrimex;

/// <summary>
/// Mouth animation over a girl's standing picture: while voice channel 0 is playing, the girl's
/// "&lt;gid&gt;_FACE01_LipSynch" animation plays at X, Y; when it is silent the picture's own closed
/// mouth shows.
/// </summary>
public class GirlsLipSync
{
	private AePlayer	mAe		= null;		// リップシンク
	private bool		mPlay	= false;	// 再生中
	private bool		mMove	= false;	// 口パク中

	public float X { get; set; }
	public float Y { get; set; }

	public void Load(string gid)
	{
		Delete();
		Loader.AePlayer.CreateAsync(OriginData.GirlsToAe(gid, "GirlsFullBL", "FACE01_LipSynch"), OriginData.GirlsToAtlas(gid, "GirlsFullBL"), (AePlayer ap) => { mAe = ap; });
	}

	public void Delete()
	{
		if (mAe != null)
		{
			mAe.Delete();
			mAe = null;
		}
		mPlay = false;
		mMove = false;
	}

	public void Play()
	{
		mPlay = true;
	}

	public void Stop()
	{
		mPlay = false;
		if (mAe != null && mMove) mAe.Stop();
		mMove = false;
	}

	public void Disp()
	{
		if (mAe == null || !mPlay) return;

		if (VoicePlayer.Active(0))
		{
			if (!mMove)
			{
				mAe.Play();
				mMove = true;
			}
			mAe.X = X;
			mAe.Y = Y;
			mAe.Disp();
		}
		else if (mMove)
		{
			mAe.Stop();
			mMove = false;
		}
	}
}
