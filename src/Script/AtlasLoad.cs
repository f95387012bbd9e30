/*
 * Script command that loads a named atlas into the script's shared resource list, unless it is
 * already there, and finishes in one call.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// 画像読み込み
    /// </summary>
    public class AtlasLoad : ScriptCommand
    {
        //名前
        string atlas_name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // The only argument is the atlas name, the same value AtlasClear reads.
            atlas_name = scr.GetString();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // アトラス読み込み
            if (atlas_name != null && atlas_name.Length > 0 && !scr.Res.AtlasList.ContainsKey(atlas_name))
            {
                // A name already in the list is skipped, so a second load of the same atlas does
                // nothing. A null or empty name is skipped too.
                ScriptResources.Atlas data = new ScriptResources.Atlas();
                data.Load(atlas_name);
                scr.Res.AtlasList.Add(atlas_name, data);
            }
            return true;
        }
    }
}
