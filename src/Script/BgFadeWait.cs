using UnityEngine;

namespace Script
{
    /// <summary>
    /// レイヤー操作終了待ち
    /// </summary>
    public class BgFadeWait : ScriptCommand
    {
        //名前
        string bg_name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // Finishes once LayerFadeCheck reports no fade in progress for this layer.
            if (scr.LayerFadeCheck(bg_name) == false)
            {
                return true;
            }
            return false;
        }
    }
}
