/*
 * Global cutscene event that sets Time.timeScale to TimeScale on Trigger, then, once Duration has
 * elapsed in Update, restores the scale that was in place before. The prior scale is kept relative
 * to baseTimeScale, the value read in Awake. Reverse restores it at once and ends the wait.
 */
using UnityEngine;
using CinemaDirector.Helpers;

namespace CinemaDirector
{
    [CutsceneItem("SelvaTo", "Sx Time Scale Wait", CutsceneItemGenre.GlobalItem)]
    public class SetTimeScaleWait : CinemaGlobalEvent, IRevertable
    {
        public float TimeScale = 1.0f;
        public float Duration;

        private float previousTimescale = 1.0f;
        private bool  IsUpdateActive = false;
        private float timer;

		private float baseTimeScale;

        private RevertMode editorRevertMode;
        private RevertMode runtimeRevertMode;

        void Awake()
        {
			// This is captured once. Prior scales are divided by it and multiplied back on
			// restore: timeScale 0.5 with a base of 0.5 stores 1 and restores 0.5.
			baseTimeScale = Time.timeScale;
            if (Duration < 0.0f)
                Duration = 0.0f;
            // Only negative values are replaced, so a TimeScale of 0 is kept.
            if (TimeScale < 0.0f)
                TimeScale = 1.0f;
        }

        public override void Trigger()
        {
            if (Application.isPlaying)
            {
                    previousTimescale = Time.timeScale / baseTimeScale;

                    IsUpdateActive = true;
                    timer = 0.0f;
					// TimeScale is written as is, without multiplying by baseTimeScale, while the
					// restore path does multiply.
					Time.timeScale = TimeScale;
            }
        }

        public override void Reverse()
        {
            if (Application.isPlaying)
            {
				Time.timeScale = previousTimescale * baseTimeScale;
                IsUpdateActive = false;
                timer = 0.0f;
            }
        }
        public void Update()
        {
            if (IsUpdateActive==false)
                return;

            // This counts unscaled cutscene time multiplied by the base, so the wait still ends
            // when TimeScale is 0.
            timer += Cutscene.CutUnscaleDeltaTime * baseTimeScale;

            if (timer > Duration)
            {
                IsUpdateActive = false;
				// IsUpdateActive is cleared first, so the restore runs once per Trigger.
				Time.timeScale = previousTimescale * baseTimeScale;
            }
        }

        public RevertMode EditorRevertMode
        {
            get { return editorRevertMode;}
            set { editorRevertMode = value; }
        }

        public RevertMode RuntimeRevertMode
        {
            get { return runtimeRevertMode; }
            set { runtimeRevertMode = value; }
        }

        public RevertInfo[] CacheState()
        {
            return new[] { new RevertInfo(this, typeof(Time), "timeScale", Time.timeScale) };
        }
    }
}
