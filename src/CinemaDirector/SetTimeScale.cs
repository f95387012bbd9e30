/*
 * Global cutscene event that moves Time.timeScale to NextTimeScale times a base scale, either at
 * once or by a linear blend over Duration seconds driven from Update. The base comes from the
 * static GetBaseTimeScale when it is set, otherwise from the scale read in Awake. On the blended
 * path, Trigger records the prior scale relative to the base in previousTimescale. Reverse writes
 * previousTimescale times the base back. CacheState reports the raw current Time.timeScale.
 */
using UnityEngine;
using System;
using CinemaDirector.Helpers;

namespace CinemaDirector
{
    [CutsceneItem("SelvaTo", "Sx Time Scale", CutsceneItemGenre.GlobalItem)]
    public class SetTimeScale : CinemaGlobalEvent, IRevertable
    {
        public float NextTimeScale = 1.0f;
        public float Duration;

        private float previousTimescale = 1.0f;
        private bool  IsUpdateActive = false;
        private float timer;

		private float mBaseTimeScale;
		public static Func<float> GetBaseTimeScale;

        private RevertMode editorRevertMode;
        private RevertMode runtimeRevertMode;
		/// <summary>
		/// This is evaluated on every use, so a change in GetBaseTimeScale's result takes effect on
		/// the next frame of a blend.
		/// </summary>
		float baseTimeScale{get{return GetBaseTimeScale!=null?GetBaseTimeScale():mBaseTimeScale;}}

        void Awake()
        {
			mBaseTimeScale = Time.timeScale;
            // Duration is clamped at zero, and a zero or negative NextTimeScale is replaced by 1,
            // so a zero target is never applied.
            if (Duration < 0.0f)
                Duration = 0.0f;
            if (NextTimeScale <= 0.0f)
                NextTimeScale = 1.0f;
        }

        public override void Trigger()
        {
            if (Application.isPlaying)
            {

                if (Duration > 0.0f)
                {
                    // The prior scale is stored relative to the base: timeScale 0.5 with a base of
                    // 1 stores 0.5.
                    previousTimescale = Time.timeScale / baseTimeScale;

                    IsUpdateActive = true;
                    timer = 0.0f;
                }
                else
                {
                    IsUpdateActive = false;
                    timer = 0.0f;
                    Time.timeScale = baseTimeScale * NextTimeScale;
                }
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

            // This adds unscaled cutscene time multiplied by the base, so the blend speed does not
            // follow the timeScale it is changing.
            timer += Cutscene.CutUnscaleDeltaTime * baseTimeScale;

            if (timer > Duration)
            {
                IsUpdateActive = false;
                timer = 0.0f;
				Time.timeScale = baseTimeScale * NextTimeScale;
            }
            else
            {
				// Duration is positive here, because the blend only starts after Trigger saw
				// Duration > 0. Example: previous 1, next 0.2, Duration 1 and timer 0.5 give (0.2
				// - 1) * 0.5 + 1 = 0.6, which is then multiplied by the base.
				Time.timeScale = baseTimeScale * ((NextTimeScale - previousTimescale) * (timer / Duration) + previousTimescale);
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
