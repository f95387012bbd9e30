/*
 * Sets MainMenu.Enable from the argument on Update; only exactly 1 enables it, and every other
 * value disables it.
 */
using UnityEngine;

namespace Script
{
    public class MainMenuEnable : ScriptCommand
    {
        private bool enable;

        public MainMenuEnable()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            enable = scr.GetInt() == 1 ? true : false;    // true or false
        }


        public override bool Update(ScriptPlayer scr)
        {
            MainMenu.Enable = enable;
	        return true;
        }
    }
}
