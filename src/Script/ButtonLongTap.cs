/*
 * Installs a LONG_TAP-type button in the shared ScriptTouch.Btn, built from the named animation,
 * the "Atlas/Tutorial" atlas and its "TapGuide" part. The command keeps waiting until loading is
 * done and the button reports LongTap.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class ButtonLongTap : ScriptCommand
    {
        private string ae_name_;

        public ButtonLongTap()
        {
           
        }

        public override void Start(ScriptPlayer scr)
        {
            ae_name_ = scr.GetString();
            ScriptTouch.Btn = new ScriptTouch.Button(ae_name_, "Atlas/Tutorial", ScriptTouch.Button.TYPE.LONG_TAP, "TapGuide");
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (BaseLoader.IsBusy)
            {
                return false;
            }
            if (ScriptTouch.Btn.LongTap)
            {
                return true;
            }
            return false;
        }
    }
}
