/*
 * Puts script touch into TAP mode at Start, then keeps returning false on each Update until the
 * touch reports Ok.
 */
using System;
using UnityEngine;

namespace Script
{
    public class KeyWait : ScriptCommand
    {
        public KeyWait()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            ScriptTouch.touch.Type = ScriptTouch.Touch.TYPE.TAP;
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (ScriptTouch.touch.Ok)
            {
                return true;
            }
	        return false;
        }
    }
}
