/*
 * Shows a character: Update starts the character's layer, places it at (0, -500) with no
 * transition, and attaches a lip-sync helper to that layer.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharDisp : ScriptCommand
    {
        private string gid_;

        public CharDisp()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            scr.LayerStart(gid_, string.Empty);
            scr.LayerMove(gid_, 0, -500, 0.0f);

            // This check makes repeated displays reuse one helper.
            if (!scr.Res.LipSync.ContainsKey(gid_))
            {
                ScriptResources.ScriptLipSync res = new ScriptResources.ScriptLipSync(scr.GetLayer(gid_));
                scr.Res.LipSync.Add(gid_, res);
            }
            return true;
        }
    }
}
