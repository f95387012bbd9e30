using UnityEngine;

namespace Script
{
    /// <summary>
    /// カットイン画像削除(即終了演出用)
    /// </summary>
    public class CutInCharaDel : ScriptCommand
    {
        //えーぺー名
        int lr_;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // Deletes at once with no exit wait, so Update finishes right away.
            lr_ = scr.GetInt();

            if (scr.Res.CutinChar[lr_] != null)
            {
                scr.Res.CutinChar[lr_].Delete(true);
            }
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            return true;
        }
    }
}
