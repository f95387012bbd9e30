/*
 * Sets script touch on or off at Start, where only 1 turns it on. Unlike TouchOn, it leaves the
 * touch Type unchanged.
 */
using UnityEngine;

namespace Script
{
    public class TouchEnable : ScriptCommand
    {
        public TouchEnable()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            bool enable = (scr.GetInt() == 1) ? true : false;
            ScriptTouch.touch.Enable = enable;
        }


        public override bool Update(ScriptPlayer scr)
        {
	        return true;
        }
    }
}
