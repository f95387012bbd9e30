/*
 * Reads a layer name, x, y and a time at Start, in that order. Update asks the player to move that
 * layer and finishes without waiting for the move to end.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class BgPos : ScriptCommand
    {
        private string bg_name;
        private int x;
        private int y;
        private float time;

        public BgPos()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
            x = scr.GetInt();
            y = scr.GetInt();
            time = scr.GetFloat();
        }


        public override bool Update(ScriptPlayer scr)
        {
            scr.LayerMove(bg_name, x, y, time);
	        return true;
        }
    }
}
