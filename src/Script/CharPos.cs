/*
 * Moves a character layer to x, y over a time. y is offset by -500 to match the base placement
 * CharDisp uses: y 0 gives -500 and y 100 gives -400.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharPos : ScriptCommand
    {
        private string gid;
        private int x;
        private int y;
        private float time;

        public CharPos()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid = scr.GetString();
            x = scr.GetInt();
            y = scr.GetInt();
            time = scr.GetFloat();
        }


        public override bool Update(ScriptPlayer scr)
        {
            scr.LayerMove(gid, x, -500 + y, time);
	        return true;
        }
    }
}
