/*
 * Binds an animation to a named layer. Start reads, in order, the layer name, an integer priority
 * cast to ScriptLayer.Pri, the animation key and a loop value. Update passes these to LayerSetAe
 * unless the name is empty.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerSetAe : ScriptCommand
    {
        private string layer_name;
        private int priority;
        private string ae_name;
        private int ae_loop;

        public LayerSetAe()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            layer_name = scr.GetString();
            priority = scr.GetInt();
            ae_name = scr.GetString();
            ae_loop = scr.GetInt();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (layer_name != null && layer_name.Length > 0)
            {
                scr.LayerSetAe(layer_name, (ScriptLayer.Pri)priority, ae_name, ae_loop);
            }
            return true;
        }
    }
}
