/*
 * Loads a character's body animation (FACE01) and binds it to the character's LAYER1 at CHAR
 * priority. Start derives the animation key and the atlas from the id. The LOAD pass adds the
 * resource to AeList unless it is already there. The SET pass waits for the loader, then binds the
 * resource.
 */
using System;
using System.Text;
using UnityEngine;

namespace Script
{
    public class CharLoad : ScriptCommand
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

        public CharLoad()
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
            // With an empty key the command finishes without loading anything.
            if (ae_.Length > 0)
            {
                switch (status_)
                {
                    case STATUS.LOAD:
                        BaseLoader.EnableGauge = false;
                        if (!scr.Res.AeList.ContainsKey(ae_))
                        {
                            ScriptResources.AePlayer res = new ScriptResources.AePlayer();
                            res.Load(ae_, atlas_);
                            scr.Res.AeList.Add(ae_, res);
                        }
                        status_ = STATUS.SET;
                        // Returning false lets the load start before SET checks IsBusy on a later
                        // Update.
                        return false;

                    case STATUS.SET:
                        if (BaseLoader.IsBusy)
                        {
                            return false;
                        }
                        scr.LayerSetAe(gid_, ScriptLayer.Type.LAYER1, ScriptLayer.Pri.CHAR, ae_, 0);
                        return true;
                }
            }
            return true;
        }
    }
}
