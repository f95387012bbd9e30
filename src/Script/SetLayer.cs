/*
 * Selects by name the drawing layer the script player uses. The constructor maps "BACK", "MAIN"
 * and "FRONT" to Garrimex.Layer values, and Update stores the mapped layer in scr.DispLayer. The
 * name must match one of these three exactly, since the indexer throws KeyNotFoundException for
 * any other key.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Script
{
    public class SetLayer : ScriptCommand
    {
        private Dictionary<string, Garrimex.Layer> layer_tbl;
        private string layer;

        public SetLayer()
        {
            Dictionary<string, Garrimex.Layer> ltbl = new Dictionary<string, Garrimex.Layer>();

            ltbl.Add("BACK", Garrimex.Layer.BACK);
            ltbl.Add("MAIN", Garrimex.Layer.MAIN);
            ltbl.Add("FRONT", Garrimex.Layer.FRONT);

            layer_tbl = ltbl;
        }

        public override void Start(ScriptPlayer scr)
        {
            layer = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            scr.DispLayer = layer_tbl[layer];
	        return true;
        }
    }
}
