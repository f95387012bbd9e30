/*
 * Script command that frees one named atlas from the script's shared resource list and finishes in
 * one call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Script
{
    /// <summary>
    /// 末期化
    /// </summary>
    public class AtlasClear : ScriptCommand
    {
        //名前
        string atlas_name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // The only argument is the atlas name, the same value AtlasLoad reads.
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
                // The atlas is deleted before its entry is removed. A null, empty or unlisted name
                // is skipped without error.
                scr.Res.AtlasList[atlas_name].Delete();
                scr.Res.AtlasList.Remove(atlas_name);
            }
            // Returning true ends the command after a single Update.
            return true;
        }
    }
}
