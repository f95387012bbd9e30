using UnityEngine;

namespace Script
{
    /// <summary>
    /// 背景フェードアウト
    /// </summary>
    public class BgFadeOut : ScriptCommand
    {
        //名前
        string bg_name;
        float time;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            bg_name = scr.GetString();
            time = scr.GetFloat();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // Only starts the fade; BgFadeWait blocks until it ends.
            scr.LayerFadeOut(bg_name, time);
            return true;
        }
    }
}
