/*
 * Script command that removes a background by its name. It frees the matching atlas and animation
 * player from the shared resource lists, then deletes the named layer, all in one call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Script
{
    /// <summary>
    /// 背景削除
    /// </summary>
    public class BgDelete : ScriptCommand
    {
        //名前
        string bg_name;
        string ae;
        string atlas;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
            // Both resource keys come from the background name. For example, "Town" gives
            // "Ae/EventBg_Town" and "Atlas/EventBg/Town".
            ae = "Ae/EventBg_" + bg_name;
            atlas = "Atlas/EventBg/" + bg_name;
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // アトラス取り出し
            if (scr.Res.AtlasList.ContainsKey(atlas))
            {
                // Each resource is deleted before its entry is removed. Missing entries are
                // skipped.
                scr.Res.AtlasList[atlas].Delete();
                scr.Res.AtlasList.Remove(atlas);
            }

            // えーぺー取り出し
            if (scr.Res.AeList.ContainsKey(ae))
            {
                scr.Res.AeList[ae].Delete();
                scr.Res.AeList.Remove(ae);
            }
            // The layer is deleted even when neither resource was listed.
            scr.LayerDelete(bg_name);

            return true;
        }
    }
}
