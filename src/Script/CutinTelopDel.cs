/*
 * Script command that ends the shared telop right away. Start sets its end flag, and Update stops
 * the voice on channel 0 and deletes the telop, finishing in one call.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// カットインテロップ削除(即終了演出用)
    /// </summary>
    public class CutInTelopDel : ScriptCommand
    {

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            //終了演出開始
            if (scr.Res.CutinTelop != null)
            {
                // EndFlag is set in Start, before Update deletes the telop.
                scr.Res.CutinTelop.EndFlag = true;
            }
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            if (scr.Res.CutinTelop != null)
            {
                // The voice is stopped first so no speech carries on after the telop is gone.
                VoicePlayer.Stop(0);
                scr.Res.CutinTelop.Delete(true);
            }
            return true;
        }
    }
}
