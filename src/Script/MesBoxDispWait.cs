/*
 * Holds the script until the message box reports it is displayed (MessageBox.DispOn), checked on
 * every Update.
 */
using UnityEngine;

namespace Script
{
    public class MesBoxDispWait : ScriptCommand
    {
        public MesBoxDispWait() : base() { }
        public override void Start(ScriptPlayer scr)
        {

        }

        public override bool Update(ScriptPlayer scr)
        {
            return (MessageBox.DispOn) ? (true) : (false);
        }
    }
}
