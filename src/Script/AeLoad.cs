/*
 * Script command that loads an atlas and an animation player into the script's shared resource
 * lists. Start reads the player name and then the atlas name. Update loads each one that is not
 * already listed, and it finishes in one call.
 */
using UnityEngine;
using static ScriptResources;

namespace Script
{
    /// <summary>
    /// 画像読み込み
    /// </summary>
    public class AeLoad : ScriptCommand
    {
        //名前
        string atlas_name;
        string ae_name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // The arguments are read in the same order as AeClear reads them, so one pair of names
            // loads and frees the same resources.
            ae_name = scr.GetString();
            atlas_name = scr.GetString();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // アトラス
            if (atlas_name != null && atlas_name.Length > 0 && !scr.Res.AtlasList.ContainsKey(atlas_name))
            {
                // The atlas is loaded before the player in the same Update, and the player then
                // loads with this atlas name. An empty atlas name skips only this step.
                Atlas data = new Atlas();
                data.Load(atlas_name);
                scr.Res.AtlasList.Add(atlas_name, data);
            }

            // えーぺー
            if (ae_name != null && ae_name.Length > 0 && !scr.Res.AeList.ContainsKey(ae_name))
            {
                // A name already in the list is skipped, so running the command twice does not
                // load the player again.
                AePlayer data = new AePlayer();
                data.Load(ae_name, atlas_name);
                scr.Res.AeList.Add(ae_name, data);
            }

            return true;
        }
    }
}
