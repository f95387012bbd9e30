/*
 * When triggered during play with a non-empty SeId, this sound event asks the cb hook to start the
 * sound and keeps the player object it returns. If EndFrame is zero or more, Update later passes
 * that object to cb_stop once the cutscene frame equals EndFrame.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// サポートメソッド：サウンドを再生する
	/// </summary>
	[CutsceneItem("SelvaTo", "SePlay", CutsceneItemGenre.GlobalItem)]
	public class SePlay : CinemaGlobalEvent
	{
		public string SeId = string.Empty;
		public int EndFrame = -1;
		public int db;
		public float Volume { get; set; }

		public static System.Func<Cutscene, SePlay, System.Object> cb = null;
		public static System.Action<System.Object> cb_stop = null;

		bool IsUpdateActive;
		System.Object sound_player;

		void Awake()
		{
			IsUpdateActive = false;
			this.Volume = 0.8f;
			// Scales the 0.8 base by the decibel offset db: db = -6 gives 0.8 × 10^(-0.3) ≈ 0.40,
			// and db = 6 gives ≈ 1.6, which the clamp below cuts to 1.
			this.Volume *= Mathf.Pow(10.0f, db/20.0f);
			this.Volume = Mathf.Clamp( this.Volume, 0.0f, 1.0f );
		}

		public override void Trigger()
		{
			if( string.IsNullOrEmpty( this.SeId ) )
			{
				return;
			}

			if( Application.isPlaying )
			{
				if( cb != null )
				{
					if( EndFrame >= 0 )
						IsUpdateActive = true;

					sound_player = cb( this.Cutscene, this );
				}
			}
		}

		public void Update()
		{
			if( !IsUpdateActive ) return;

			// This is an exact-match test: if the cutscene never reports EndFrame itself, the stop
			// hook is never called.
			if( this.Cutscene.Frame == EndFrame )
			{
				if( cb_stop != null && sound_player != null )
				{
					IsUpdateActive = false;
					cb_stop( sound_player );
				}
			}
		}
	}
}
