/*
 * Waits on the current choice menu. Once a choice is made, it jumps to the label stored for that
 * choice. A skip request deletes the menu and continues without jumping. With no menu, the command
 * finishes at once.
 */
using UnityEngine;

namespace Script
{
    public class ChoicesWait : ScriptCommand
    {
        public ChoicesWait()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (scr.Res.Choices != null)
            {
                if (scr.Res.Choices.End)
                {
                    int pos = scr.Res.Choices.Label[scr.Res.Choices.Choices];
                    scr.Jump(pos);
                    return true;
                }

                if (scr.Res.ScrSkip != null && scr.Res.ScrSkip.Check)
                {
                    scr.Res.Choices.Delete();
                    return true;
                }
                return false;
            }
	        return true;
        }
    }
}
