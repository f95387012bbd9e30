/*
 * Global cutscene event that, in play mode and when the cutscene has a ShotCamera, ends the shared
 * ShakeTask shake and returns its target to local position zero.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// Shakeを止める
	/// </summary>
	[CutsceneItem("SelvaTo", "ShakeStop", CutsceneItemGenre.GlobalItem)]
	public class ShakeStop : CinemaGlobalEvent
	{
		public float ShakeTime = 0.3f;
		public float Threshold = 5.0f;
		public int ShakeCount = 7;
		public override void Trigger()
		{
			if( this.Cutscene.ShotCamera == null ){
				return;
			}
			if (Application.isPlaying)
			{
				ShakeTask.Stop();
			}
		}
	}
}
