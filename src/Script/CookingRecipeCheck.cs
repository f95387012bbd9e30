/*
 * Jumps to a label when a recipe is enabled and a story flag is complete. The recipe state is read
 * once at Start, but the flag is tested in Update. When either is false, the script goes on in
 * order.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CookingRecipeCheck : ScriptCommand
    {
        private string recipe;
        private string flag_name;
        private int label_name;
        private bool jump_flag;

        public CookingRecipeCheck()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            recipe = scr.GetString();
            flag_name = scr.GetString();
            label_name = scr.GetInt();
            jump_flag = UserData.Receip[recipe].Enable ? true : false;
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (jump_flag && UserData.StoryFlag.FlagIsComplete(flag_name, false))
            {
                scr.Jump(label_name);
            }
            return true;
        }
    }
}
