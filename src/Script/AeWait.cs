/*
 * Script command that holds the script until a named animation player reaches its end. It reads
 * the player name and stops waiting at once if that player is not loaded.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// ＡＥの表示終了
    /// </summary>
    public class AeWait : ScriptCommand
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
                // Update is called again each time it returns false, so the script waits here
                // until IsEnd is true.
                if (scr.Res.AeList[name].IsEnd)
                {
                    return true;
                }
                return false;
            }
            // An unknown name does not block the script.
            return true;
        }
    }
}
