/*
 * Conditional jump on a story flag's completion. Start reads the flag name, a value and a label,
 * and evaluates the flag at that moment. Update jumps when that result was true; otherwise the
 * script falls through.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class FlagIsComplete : ScriptCommand
    {
        private string flag_name;
        private bool flag_value;
        private int jump_label;
        private bool jump_flag;

        public FlagIsComplete()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            flag_name = scr.GetString();
            // Any nonzero number reads as true.
            flag_value = scr.GetInt() == 0 ? false : true;
            jump_label = scr.GetInt();
            jump_flag = UserData.StoryFlag.FlagIsComplete(flag_name, flag_value) ? true : false;
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (jump_flag)
            {
                scr.Jump(jump_label);
            }
	        return true;
        }
    }
}
