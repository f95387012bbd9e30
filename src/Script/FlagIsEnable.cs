/*
 * Conditional jump on a story flag's enabled state. Unlike FlagIsComplete, the flag is tested in
 * Update rather than at Start. A nonzero value argument means true.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class FlagIsEnable : ScriptCommand
    {
        private string flag_name;
        private bool flag_value;
        private int jump_label;

        public FlagIsEnable()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            flag_name = scr.GetString();
            flag_value = scr.GetInt() == 0 ? false : true;
            jump_label = scr.GetInt();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (UserData.StoryFlag.FlagIsEnable(flag_name, flag_value))
            {
                scr.Jump(jump_label);
            }
	        return true;
        }
    }
}
