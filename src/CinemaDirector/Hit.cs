/*
 * During play, calls the damage-display hook, then finds the cutscene's child "Main0" and its
 * ActorTrackGroup, passes that group's actor to the HitMotion hook, and shakes the parent cut's
 * shot camera. If Main0 or its track group is missing, a warning is logged and the method returns
 * before the camera shake.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：被ダメージを演出する
	/// </summary>
	[CutsceneItem("SelvaTo", "Hit", CutsceneItemGenre.GlobalItem)]
	public class Hit : CinemaGlobalEvent
	{
		const float short_ShakeTime = 0.2f;
		const float short_Threshold = 5f;
		const int short_ShakeCount = 5;

		public static System.Action<Cutscene,Hit> cb;
		public override void Trigger()
		{
			if( Application.isPlaying )
			{
				//	被ダメージ表示
				if( DamageDisp.cb != null ) DamageDisp.cb( this.Cutscene );

				Transform mainGroup = this.Cutscene.transform.FindChild( "Main0" );
				if( mainGroup == null )
				{
					Debug.LogWarning( Cutscene.name + ":Main0が見つかりませんでした" );
					return;
				}
				var trackGroup = mainGroup.gameObject.GetComponent<ActorTrackGroup>();
				if( trackGroup == null )
				{
					Debug.LogWarning( Cutscene.name + ":Main0にActorTrackGroupが見つかりませんでした" );
					return;
				}
				if( HitMotion.cb != null && trackGroup.Actor != null )
				{
					HitMotion.cb( this.Cutscene, trackGroup.Actor.gameObject );
				}

				if( this.Cutscene.ParentCut != null && this.Cutscene.ParentCut.ShotCamera != null )
				{
					// The shake runs only if the cutscene has a parent cut with a shot camera; the
					// three constants are passed in order as time, threshold and count.
					ShakeTask.Start( this.Cutscene.ParentCut, this.Cutscene.ParentCut.ShotCamera.gameObject, short_ShakeTime, short_Threshold, short_ShakeCount );
				}
			}
		}
	}
}
