/*
 * Global cutscene event that, in play mode, passes its cutscene and itself to the static cb
 * handler when one is set. It defines no Reverse of its own.
 */
using UnityEngine;
using System;


namespace CinemaDirector
{
	/// <summary>
	/// 再生時のみイベント（リバース時は無視）
	/// </summary>
	[CutsceneItem("SelvaTo", "Sp Play Event", CutsceneItemGenre.GlobalItem)]
	public class SpPlayEvent : CinemaGlobalEvent
	{
		public static Action<Cutscene,SpPlayEvent> cb;
		public override void Trigger()
		{
			if (Application.isPlaying)
			{
				if(cb != null)
				{
					cb(Cutscene,this);
				}
			}
		}
	}

}
