/*
 * Reads a background layer name at Start and stops that layer on the first Update, which always
 * completes.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class BgHide : ScriptCommand
    {
        private string bg_name;

        public BgHide()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            // An empty name stops nothing.
            if (bg_name != null && bg_name.Length > 0)
            {
                scr.LayerStop(bg_name);
            }
            return true;
        }
    }
}
