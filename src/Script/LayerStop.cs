/*
 * Stops the named layer on Update, as BgHide and CharHide do. Null or empty names are skipped, and
 * the command completes at once.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerStop : ScriptCommand
    {
        private string layer_name;

        public LayerStop()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            layer_name = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (layer_name != null && layer_name.Length > 0)
            {
                scr.LayerStop(layer_name);
            }
            return true;
        }
    }
}
