/*
 * Starts a fade-out of the character's layer over the given time and stops any loaded lip
 * animation for it, without waiting. The lip key is the body key plus "_LipSynch", the same key
 * CharLipLoad registers.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharFadeOut : ScriptCommand
    {
        private string gid_;
        private float time_;

        public CharFadeOut()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
            time_ = scr.GetFloat();
        }


        public override bool Update(ScriptPlayer scr)
        {
            scr.LayerFadeOut(gid_, time_);
        
            // リップは初期ポーズに
            string ae = OriginData.GirlsToAe(gid_, "GirlsFullBL", "FACE01");
            if (scr.Res.AeList.ContainsKey(ae + "_LipSynch"))
            {
                scr.Res.AeList[ae + "_LipSynch"].Ae.Stop();
            }
            return true;
        }
    }
}
