using UnityEngine;

namespace Script
{
    /// <summary>
    /// 背景フェードイン
    /// </summary>
    public class BgFadeIn : ScriptCommand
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
            scr.LayerFadeIn(bg_name, time);
            return true;
        }
    }
}
