/*
 * Starts the named layer on Update with an empty second argument, the same call CharDisp makes.
 * Null or empty names are skipped, and the command completes at once.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerStart : ScriptCommand
    {
        private string layer_name;

        public LayerStart()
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
                scr.LayerStart(layer_name, string.Empty);
            }
            return true;
        }
    }
}
