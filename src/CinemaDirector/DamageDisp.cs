/*
 * During play, this global event passes its cutscene to the static cb hook if one is set; Hit also
 * calls this hook directly.
 */
using UnityEngine;
using System;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：被ダメージダイアログを表示する
	/// </summary>
	[CutsceneItem("SelvaTo", "DamageDisp", CutsceneItemGenre.GlobalItem)]
	public class DamageDisp : CinemaGlobalEvent {
		public static System.Action<Cutscene> cb;

		public override void Trigger()
		{
			if( Application.isPlaying )
			{
				if( cb!=null )	cb( this.Cutscene );
			}
		}
	}
}
