/*
 * Shows a tutorial guide and waits for a flick whose travel is mainly vertical in the positive Y
 * direction. Start turns touch off, loads the guide animation asynchronously and hands Check and
 * Disp to two tasks. Check plays the guide once loading ends and then tests the touch on each
 * pass, while Disp draws the guide. When Check clears Active, the next Update turns touch back on,
 * deletes the guide, clears both tasks and finishes.
 */
using System.Text;
using UnityEngine;
using Garrimex;

namespace Script
{
    public class ButtonSpWeapon : ScriptCommand
    {
        enum STATE
        {
            SET,
            MAIN,
            DEL,
        }

        private string ae_name_;
        private STATE mState;
        private Garrimex.Task mTask1;
        private Garrimex.Task mTask2;
        private Garrimex.AePlayer mAe;
        /// <summary>
        /// Only Check clears this flag; Update treats it as its completion signal.
        /// </summary>
        private bool Active;

        public ButtonSpWeapon()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            ae_name_ = scr.GetString();
            Active = true;
            mState = STATE.SET;
            Garrimex.Touch.Enable = false;
            BaseLoader.EnableGauge = false;
            Loader.AePlayer.CreateAsync(ae_name_, "Atlas/Tutorial", (Garrimex.AePlayer ae) =>
            {
                mAe = ae;
            });
            mTask1 = new Garrimex.Task(Check, Garrimex.Priority.USER_PUSH_MASK);
            mTask2 = new Garrimex.Task(Disp, Garrimex.Priority.USER_TUTORIAL_GUIDE);
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (!Active)
            {
                Garrimex.Touch.Enable = true;
                if (mAe != null)
                {
                    mAe.Delete();
                    mAe = null;
                }
                if (mTask1 != null)
                {
                    mTask1.Clear();
                    mTask1 = null;
                }
                if (mTask2 != null)
                {
                    mTask2.Clear();
                    mTask2 = null;
                }
            }
            return Active ? false : true;
        }

        private void Check()
        {
            // The state machine makes no progress while the loader is busy.
            if (BaseLoader.IsBusy)
            {
                return;
            }

            switch (mState)
            {
                case STATE.SET:
                    mAe.Play();
                    mState = STATE.MAIN;
                    break;
                case STATE.MAIN:
                    Garrimex.Touch.Enable = true;
                    // The flick counts only when Y travel is positive and its square exceeds the
                    // square of the X travel. For example, a start of (100,100) and a current
                    // point of (110,160) give dy 60 and dx 10; 3600 > 100, so the command
                    // succeeds. A current point of (180,140) gives 1600 < 6400, so it fails.
                    if (mAe["TapGuide"].Flick && Garrimex.Touch.Y(0) - Garrimex.Touch.StartY(0) > 0 && (Garrimex.Touch.Y(0) - Garrimex.Touch.StartY(0)) * (Garrimex.Touch.Y(0) - Garrimex.Touch.StartY(0)) > (Garrimex.Touch.X(0) - Garrimex.Touch.StartX(0)) * (Garrimex.Touch.X(0) - Garrimex.Touch.StartX(0)))
                    {
                        Active = false;
                        mAe.Stop();
                    }
                    else
                    {
                        // An edge or a push on the guide leaves touch on for this pass; any other
                        // input falls through and turns touch off again.
                        if (mAe["TapGuide"].Edge)
                        {
							break;
						}
						if (mAe["TapGuide"].Push)
						{
							break;
        }
                    }
                    Garrimex.Touch.Enable = false;
                    break;
            }
        }

        private void Disp()
        {
            if (mAe != null)
            {
                // FRONT is used only for this draw, and MAIN is set afterward.
                Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
                mAe.Disp();
                Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            }
    }
    }
}
