/*
 * During play, this actor event destroys the actor GameObject; setting it to null afterwards only
 * clears the local parameter.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：GameObjectを削除する
	/// </summary>
	[CutsceneItem("Game Object", "Destroy", CutsceneItemGenre.ActorItem)]
	public class Destroy : CinemaActorEvent
	{
		public override void Trigger(GameObject Actor)
		{
			if( Application.isPlaying )
			{
				if( Actor!=null )
				{
					GameObject.Destroy( Actor );
					Actor = null;
				}
			}
		}
	}
}
