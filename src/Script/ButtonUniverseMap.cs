/*
 * Shows a tutorial guide and waits until the warp-in UI becomes active. Start turns touch off,
 * loads the guide asynchronously and registers Check and Disp as tasks. Check plays the guide once
 * loading ends, then tests Sortie.sSortie.mUIWarpIn.IsActive on each pass. After Check clears
 * Active, Update turns touch on, deletes the guide, clears both tasks and finishes.
 */
using System.Text;
using UnityEngine;
using Garrimex;

namespace Script
{
    public class ButtonUniverseMap : ScriptCommand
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
        private bool Active;

        public ButtonUniverseMap()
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
                    // Touch is on only from here until the checks below turn it off again in each
                    // MAIN pass.
                    Garrimex.Touch.Enable = true;
                    // When warp-in is active, Active is cleared, but the tap test below still runs
                    // in the same pass.
                    if (Sortie.sSortie.mUIWarpIn.IsActive)
                    {
                        Active = false;
                        mAe.Stop();
                    } 
                    // A tap on the guide part keeps touch on for this pass; otherwise touch goes
                    // off until the next pass turns it back on.
                    if (mAe["TapGuide"].Tap)
                    {
                        break;
                    }
                    Garrimex.Touch.Enable = false;
                    break;
            }
        }

        private void Disp()
        {
            if (mAe != null)
            {
                // The guide is drawn on the FRONT layer, then MAIN is set back for later drawing.
                Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
                mAe.Disp();
                Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            }
    }
    }
}
