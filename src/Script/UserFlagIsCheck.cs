/*
 * Jumps to a label when a user flag's state, cast to int, equals the given value. The comparison
 * is made once at Start, so a state change before Update is not seen.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class UserFlagIsCheck : ScriptCommand
    {
        private string flag_name;
        private int flag_value;
        private int jump_label;
        private bool jump_flag;

        public UserFlagIsCheck()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            flag_name = scr.GetString();
            flag_value = scr.GetInt();
            jump_label = scr.GetInt();
            jump_flag = (int)UserData.UFlag[flag_name].State == flag_value ? true : false;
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
