/*
 * Replaces the shared ScriptTouch.Btn with a TAP-type button built from the named animation, the
 * Tutorial atlas and the "TapGuide" part. It finishes once loading is done and the button reports
 * a tap.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class ButtonTap : ScriptCommand
    {
        private string ae_name_;

        public ButtonTap()
        {
            
        }

        public override void Start(ScriptPlayer scr)
        {
            ae_name_ = scr.GetString();
            // Deleting the previous button first leaves only one button alive.
            if (ScriptTouch.Btn != null)
            {
                ScriptTouch.Btn.Delete();
                ScriptTouch.Btn = null;
            }
            ScriptTouch.Btn = new ScriptTouch.Button(ae_name_, "Atlas/Tutorial", ScriptTouch.Button.TYPE.TAP, "TapGuide");
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (BaseLoader.IsBusy)
            {
                return false;
            }
            if (ScriptTouch.Btn.Tap)
            {
                return true;
            }
            return false;
        }
    }
}
