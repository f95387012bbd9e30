/*
 * Deletes the named layer on Update and always completes at once. Null or empty names are skipped.
 * Unlike LayerStop, it deletes the layer instead of stopping it.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerClear : ScriptCommand
    {
        private string layer_name;

        public LayerClear()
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
                scr.LayerDelete(layer_name);
            }
            return true;
        }
    }
}
