using UnityEngine;

namespace Script
{
    /// <summary>
    /// バトル停止
    /// </summary>
    public class BattlePause : ScriptCommand
    {

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            return;
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // Does nothing and finishes at once when no battle exists.
                Battle.Instance.Puase();
            }
            return true;
        }
    }
}
