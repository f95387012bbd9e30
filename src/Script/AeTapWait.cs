/*
 * Script command that holds the script until a named animation player finishes or the player taps.
 * It reads a player name and does not block if that player is not loaded.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// ＡＥの表示終了かタップががあったらスキップ演出
    /// </summary>
    public class AeTapWait : ScriptCommand
    {
        //名前
        string name;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            name = scr.GetString();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // えーぺーが表示されていたら終了を待つ
            if (scr.Res.AeList.ContainsKey(name))
            {
                // Update returns false to keep waiting. The end of the animation or a tap inside
                // the 1920 by 1080 rectangle starting at 0, 0 lets the script continue.
                if (scr.Res.AeList[name].IsEnd)
                {
                    return true;
                }
                if(Garrimex.Touch.CheckTap(0, 0, 1920, 1080))
                {
                    return true;
                }
                return false;
            }
            // If no player has that name, the wait ends at once.
            return true;
        }
    }
}
