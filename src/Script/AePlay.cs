/*
 * Script command that plays an animation player that is already loaded. It reads a name, a loop
 * value and an x, y position, then starts playback once and finishes immediately.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// 画像表示
    /// </summary>
    public class AePlay : ScriptCommand
    {
        //名前
        string name;
        int loop;
        int x, y;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // The arguments are read in this order: name, loop, x, y.
            name = scr.GetString();
            loop = scr.GetInt();
            x = scr.GetInt();
            y = scr.GetInt();
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // A name that is not loaded is skipped without error, and the command still completes.
            if (scr.Res.AeList.ContainsKey(name))
            {
                scr.Res.AeList[name].Play(x, y, loop);
            }
            return true;
        }
    }
}
