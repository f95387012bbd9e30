/*
 * Loads a character's lip animation, if its asset exists, and attaches it to the character's
 * LAYER2 at LIP priority. Start derives the body key and the atlas. Update checks that the body
 * key plus "_LipSynch" exists in the data asset. In LOAD it registers the resource in AeList, and
 * in SET it waits for the loader before binding. When the asset is absent the command finishes at
 * once.
 */
using System;
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharLipLoad : ScriptCommand
    {
        enum STATUS
        {
            LOAD, SET,
        }
        private string gid_;
        private string ae_;
        private string lip;
        private string atlas_;
        private STATUS status_;

        public CharLipLoad()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            gid_ = scr.GetString();
            ae_ = OriginData.GirlsToAe(gid_, "GirlsFullBL", "FACE01");
            atlas_ = OriginData.GirlsToAtlas(gid_, "GirlsFullBL");
            status_ = STATUS.LOAD;
        }


        public override bool Update(ScriptPlayer scr)
        {
            // This check runs on every Update, so the state machine advances only while the asset
            // exists.
            if (PathUtils.CheckExistAsset(Loader.AeBinary.DATA_ASSET, ae_ + "_LipSynch") == true)
            {
                switch (status_)
                {
                    case STATUS.LOAD:
                        BaseLoader.EnableGauge = false;
                        // An already loaded lip AE is not loaded again, but is still set on the layer.
                        if (!scr.Res.AeList.ContainsKey(ae_+"_LipSynch"))
                        {
                            ScriptResources.AePlayer res = new ScriptResources.AePlayer();
                            res.Load(ae_ + "_LipSynch", atlas_);
                            scr.Res.AeList.Add(ae_+"_LipSynch", res);
                            status_ = STATUS.SET;
                            // Returning false lets the load start before SET polls IsBusy.
                            return false;
                        }
                        status_ = STATUS.SET;
                        return false;

                    case STATUS.SET:
                        if (BaseLoader.IsBusy)
                        {
                            return false;
                        }
                        scr.LayerSetAe(gid_, ScriptLayer.Type.LAYER2, ScriptLayer.Pri.LIP, ae_ + "_LipSynch", 0);
                        return true;
                }
            }
            return true;
        }
    }
}
