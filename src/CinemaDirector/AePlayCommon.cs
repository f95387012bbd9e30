/*
 * Global cutscene event whose Trigger hands itself, with its Ae and Atlas strings, to a static
 * hook.
 */
using UnityEngine;

namespace CinemaDirector {
	[CutsceneItem("SelvaTo", "Ae Play Common", CutsceneItemGenre.GlobalItem)]
	public class AePlayCommon : CinemaGlobalEvent {

        /// <summary>
        /// Shared by every instance; while it is null, triggering does nothing.
        /// </summary>
        public static System.Action<AePlayCommon> cb = null;
    
        public string Ae;
        public string Atlas;

        public override void Trigger() 
        {
            // AEを再生
            if (cb != null)
            {
                cb(this);
            }
        }
    }
}
