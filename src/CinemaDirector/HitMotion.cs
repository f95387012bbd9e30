/*
 * During play, with a non-null actor, passes the cutscene and the actor to the static cb hook; Hit
 * calls this same hook directly.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：被弾モーションを通知する
	/// </summary>
	public class HitMotion : CinemaActorEvent
	{
		public static System.Action<Cutscene, GameObject> cb;

		public override void Trigger(GameObject actor)
		{
			if( Application.isPlaying && actor!=null )
			{
				if( cb!=null )
				{
					cb( this.Cutscene, actor );
				}
			}
		}
	}
}
