/*
 * During play, this global event passes its cutscene to its own cb hook; unlike Hit, it does not
 * call DamageDisp's hook.
 */
using UnityEngine;
using System;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：被ダメージを演出する。被ダメージ表示が出ない
	/// </summary>
	[CutsceneItem("SelvaTo", "HitFake", CutsceneItemGenre.GlobalItem)]
	public class HitFake : CinemaGlobalEvent {
		public static System.Action<Cutscene> cb;

		public override void Trigger()
		{
			if( Application.isPlaying )
			{
				if( cb != null )	cb( this.Cutscene );
			}
		}
	}
}
