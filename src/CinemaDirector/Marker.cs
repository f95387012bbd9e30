/*
 * During play, this global event hands itself to the static cb hook, so the listener can read its
 * Name.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：マーカーを通知する
	/// </summary>
	[CutsceneItem("SelvaTo", "Marker", CutsceneItemGenre.GlobalItem)]
	public class Marker : CinemaGlobalEvent
	{
		public string Name;
		public static System.Action<Marker> cb;


		public override void Trigger()
		{
			if( Application.isPlaying )
			{
				if( cb != null )	cb( this );
			}
		}

	}
}
