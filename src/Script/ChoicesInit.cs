/*
 * Starts a choice menu. It builds a ChoicesBase for the given number of options, stores it in
 * scr.Res.Choices with the fill index Id reset to 0, and waits for the loader.
 */
using UnityEngine;

namespace Script
{
    public class ChoicesInit : ScriptCommand
    {
        private int num;

        public ChoicesInit()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            num = scr.GetInt();
            ScriptResources.ChoicesBase res = new ScriptResources.ChoicesBase(num);
            scr.Res.Choices = res;
            scr.Res.Choices.Id = 0;
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (BaseLoader.IsBusy)
            {
                return false;
            }
	        return true;
        }
    }
}
