/*
 * Loads a background animation and binds it to the layer with the same name, over two Update
 * passes. Start builds the resource key and atlas path from the name argument. The LOAD pass
 * registers the resource in the shared AeList. The SET pass waits for the loader, then attaches
 * the resource at background priority with loop value 0.
 */
using System.Text;
using UnityEngine;

namespace Script
{
    public class BgLoad : ScriptCommand
    {
        enum STATUS
        { 
            LOAD, SET,
        }
        private string atlas;
        private string ae;
        private string bg_name;
        private STATUS status_;

        public BgLoad()
        {

        }

        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
            ae = "Ae/EventBg_" + bg_name;
            atlas = "Atlas/EventBg/" + bg_name;
            status_ = STATUS.LOAD;
        }

        public override bool Update(ScriptPlayer scr)
        {
            if (ae.Length > 0)
            {
                switch (status_)
                {
                    case STATUS.LOAD:
                        BaseLoader.EnableGauge = false;
                        // An existing key is reused, so loading the same background twice adds no
                        // second entry.
                        if (!scr.Res.AeList.ContainsKey(ae))
                        {
                            ScriptResources.AePlayer res = new ScriptResources.AePlayer();
                            res.Load(ae, atlas);
                            scr.Res.AeList.Add(ae, res);
                        }
                        status_ = STATUS.SET;
                        // Returning false makes the SET case run on a later Update, after the load
                        // has been started.
                        return false;
                    case STATUS.SET:
                        if (BaseLoader.IsBusy)
                        {
                            return false;
                        }
                        scr.LayerSetAe(bg_name, ScriptLayer.Pri.BG, ae, 0);
                        return true;
                }
            }
            return true;
        }
    }
}
