/*
 * Sets the script touch type to NONE and disables touch at Start; Update then completes at once.
 */
using System;
using UnityEngine;

namespace Script
{
    public class TouchOff : ScriptCommand
    {
        public TouchOff()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.NONE;
            ScriptTouch.touch.Enable = false;
        }


        public override bool Update(ScriptPlayer scr)
        {
	        return true;
        }
    }
}
