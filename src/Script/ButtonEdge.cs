/*
 * Installs an EDGE-type button in the shared ScriptTouch.Btn, built from the named animation, the
 * "Atlas/Tutorial" atlas and its "TapGuide" part. It completes once loading is finished and the
 * button reports Edge.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class ButtonEdge : ScriptCommand
    {
        private string ae_name_;

        public ButtonEdge()
        {
            
        }

        public override void Start(ScriptPlayer scr)
        {
            ae_name_ = scr.GetString();
            ScriptTouch.Btn = new ScriptTouch.Button(ae_name_, "Atlas/Tutorial", ScriptTouch.Button.TYPE.EDGE, "TapGuide");
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (BaseLoader.IsBusy)
            {
                return false;
            }
            if (ScriptTouch.Btn.Edge)
            {
                return true;
            }
            return false;
        }
    }
}
