/*
 * Waits for a character's layer fade to finish, then resumes that character's lip animation if it
 * is loaded. While LayerFadeCheck returns true the command keeps returning false. The lip key
 * matches the one CharLipLoad registers.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharFadeWait : ScriptCommand
    {
        private string gid_;

        public CharFadeWait()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
        }


        public override bool Update(ScriptPlayer scr)
        {
            // 作業中は待つ
            if (!scr.LayerFadeCheck(gid_))
            {
                // リップを再開
                string ae = OriginData.GirlsToAe(gid_, "GirlsFullBL", "FACE01");
                if (scr.Res.AeList.ContainsKey(ae + "_LipSynch"))
                {
                    scr.Res.AeList[ae + "_LipSynch"].Ae.Play();
                }
                return true;
            }
            return false;
        }
    }
}
