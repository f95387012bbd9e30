/*
 * During play, this actor event passes its cutscene, itself and the actor to the static cb hook,
 * but only if actor and cb are set and the cutscene is the main-camera one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：カットの開始を通知する
	/// </summary>
	[CutsceneItem("SelvaTo", "CutStart", CutsceneItemGenre.ActorItem)]
	public class CutStart : CinemaActorEvent
	{
		public static System.Action<Cutscene,CutStart, GameObject> cb;

		public override void Trigger(GameObject actor)
		{
			if( Application.isPlaying && actor!=null && cb!=null )
			{
				if( this.Cutscene.IsMainCamera )
				{
					cb( this.Cutscene, this, actor );
				}
			}
		}
	}
}
