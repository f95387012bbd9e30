/*
 * Script command that frees one animation player and its atlas from the script's shared resource
 * lists. Start reads the player name and then the atlas name. Update deletes and removes each one
 * that is present, and it finishes in one call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Script
{
    /// <summary>
    /// 末期化
    /// </summary>
    public class AeClear : ScriptCommand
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
            // The arguments are read in the same order as AeLoad reads them: player name, then
            // atlas name.
            ae_name = scr.GetString();
            atlas_name = scr.GetString();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // アトラス取り出し
            if (atlas_name != null && atlas_name.Length > 0 && scr.Res.AtlasList.ContainsKey(atlas_name))
            {
                // The atlas is deleted before its entry is removed. An empty or missing atlas name
                // skips this step, so only the player is freed.
                scr.Res.AtlasList[atlas_name].Delete();
                scr.Res.AtlasList.Remove(atlas_name);
            }

            // えーぺー取り出し
            if (scr.Res.AeList.ContainsKey(ae_name))
            {
                scr.Res.AeList[ae_name].Delete();
                scr.Res.AeList.Remove(ae_name);
            }
            // Returning true ends the command after a single Update.
            return true;
        }
    }
}
