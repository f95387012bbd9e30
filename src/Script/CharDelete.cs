/*
 * Frees a character's resources and its layer. Start derives the body animation key and the atlas
 * key from the character id. Update removes the atlas and the body animation. Only if a lip
 * animation is loaded does it also remove that animation and the lip-sync entry. It then deletes
 * the layer.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharDelete : ScriptCommand
    {
        private string gid_;
        private string ae_;
        private string atlas_;

        public CharDelete()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
            ae_ = OriginData.GirlsToAe(gid_, "GirlsFullBL", "FACE01");
            atlas_ = OriginData.GirlsToAtlas(gid_, "GirlsFullBL");
        }


        public override bool Update(ScriptPlayer scr)
        {
            // Each entry is deleted before it is removed from its dictionary, and missing keys are
            // skipped.
            if (scr.Res.AtlasList.ContainsKey(atlas_))
            {
                scr.Res.AtlasList[atlas_].Delete();
                scr.Res.AtlasList.Remove(atlas_);
            }

            if (scr.Res.AeList.ContainsKey(ae_))
            {
                scr.Res.AeList[ae_].Delete();
                scr.Res.AeList.Remove(ae_);
            }

            if (scr.Res.AeList.ContainsKey(ae_ + "_LipSynch"))
            {
                scr.Res.AeList[ae_ + "_LipSynch"].Delete();
                scr.Res.AeList.Remove(ae_ + "_LipSynch");

                // The lip-sync entry is checked only inside this branch, so it stays if no lip
                // animation was loaded.
                if (scr.Res.LipSync.ContainsKey(gid_))
                {
                    scr.Res.LipSync[gid_].Delete();
                    scr.Res.LipSync.Remove(gid_);
                }
            }

			scr.LayerDelete(gid_);
            return true;
        }
    }
}
