/*
 * Reads a character id at Start and stops that character's layer on the first Update. An empty id
 * stops nothing, and the command always completes.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharHide : ScriptCommand
    {
        private string gid_;

        public CharHide()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            if (gid_ != null && gid_.Length > 0)
            {
                scr.LayerStop(gid_);
            }
            return true;
        }
    }
}
