/*
 * Creates a layer with the given name and priority. The integer is cast straight to
 * ScriptLayer.Pri, so the script must use that enum's numeric values. Empty names are skipped.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerCreate : ScriptCommand
    {
        private string layer_name;
        private int priority;

        public LayerCreate()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            layer_name = scr.GetString();
            priority = scr.GetInt();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (layer_name != null && layer_name.Length > 0)
            {
                scr.LayerCreate(layer_name, (ScriptLayer.Pri)priority);
            }
            return true;
        }
    }
}
