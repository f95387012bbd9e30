/*
 * Deletes the shared ScriptTouch.Btn if one exists and sets the field to null, so a later button
 * command starts with no button.
 */
using UnityEngine;

namespace Script
{
    public class ButtonDelete : ScriptCommand
    {
        public ButtonDelete()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (ScriptTouch.Btn != null)
            {
                ScriptTouch.Btn.Delete();
                ScriptTouch.Btn = null;
            }
	        return true;
        }
    }
}
