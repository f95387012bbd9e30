/*
 * Passes the label read at Start to scr.Res.ScrSkip.Set; Update has nothing left to do and
 * completes.
 */
using UnityEngine;

namespace Script
{
    public class EventSkip : ScriptCommand
    {
        private int jump_label = -1;

        public EventSkip()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            jump_label = scr.GetInt();
            scr.Res.ScrSkip.Set(jump_label);
        }

        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
}
