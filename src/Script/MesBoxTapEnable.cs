/*
 * Turns the message box's Yes, No and OK tap inputs on or off together. A zero argument disables
 * all three, and any other integer enables them.
 */
using UnityEngine;

namespace Script
{
    public class MesBoxTapEnable : ScriptCommand
    {
        private bool flag;

        public MesBoxTapEnable() : base() { }

        public override void Start(ScriptPlayer scr)
        {
            // Only zero counts as false, so arguments such as 2 or -1 enable tapping.
            this.flag = (!(scr.GetInt() == 0)) ? (true) : (false);
        }

        public override bool Update(ScriptPlayer scr)
        {
            MessageBox.TapYesEnable = this.flag;
            MessageBox.TapNoEnable  = this.flag;
            MessageBox.TapOkEnable  = this.flag;
            return true;
        }
    }
}
