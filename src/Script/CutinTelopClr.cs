/*
 * Script command that starts the shared telop's end animation and holds the script until that
 * telop stops playing.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// カットインテロップ削除(終了演出込み)
    /// </summary>
    public class CutInTelopClr : ScriptCommand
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
                // Setting EndFlag here is what later makes PlayFlag turn false, which Update waits
                // for.
                scr.Res.CutinTelop.EndFlag = true;
            }
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            //ラベルが終わったら大丈夫
            if (scr.Res.CutinTelop != null)
            {
                // The script waits while the telop still plays and continues once PlayFlag is
                // false.
                if (scr.Res.CutinTelop.PlayFlag == false)
                {
                    return true;
                }
                return false;
            }
            // If no telop exists, the command finishes at once.
            return true;
        }
    }
}
