/*
 * Sets the script touch type to NONE and enables touch at Start, which also clears the TAP mode
 * KeyWait sets.
 */
using System;
using UnityEngine;

namespace Script
{
    public class TouchOn : ScriptCommand
    {
        public TouchOn()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.NONE;
            ScriptTouch.touch.Enable = true;
        }


        public override bool Update(ScriptPlayer scr)
        {
	        return true;
        }
    }
}
