/*
 * Places the named layer at x, y at once by passing a time of 0, unlike BgPos and CharPos, which
 * read a duration. Empty names are skipped, and no -500 offset is applied.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class LayerMove : ScriptCommand
    {
        private string layer_name;
        private int x;
        private int y;

        public LayerMove()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            layer_name = scr.GetString();
            x = scr.GetInt();
            y = scr.GetInt();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (layer_name != null && layer_name.Length > 0)
            {
                scr.LayerMove(layer_name, x, y, 0.0f);
            }
            return true;
        }
    }
}
