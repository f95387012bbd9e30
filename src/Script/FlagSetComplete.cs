/*
 * Sets a story flag's completion to the value read at Start, where 0 is false and any other number
 * is true, when Update runs.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class FlagSetComplete : ScriptCommand
    {
        private string flag_name;
        private bool flag_value;

        public FlagSetComplete()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            flag_name = scr.GetString();
            flag_value = scr.GetInt() == 0 ? false : true;
        }


        public override bool Update(ScriptPlayer scr)
        {
            UserData.StoryFlag.FlagSetComplete(flag_name, flag_value);
	        return true;
        }
    }
}
