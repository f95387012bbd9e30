/*
 * Script command that holds the script until the battle has reached START or any later state in
 * the enum's order.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// バトル スタートを待つ
    /// </summary>
    public class BattleWaitByStart : ScriptCommand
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
        /// 主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            if (Battle.Instance != null)
            {
                // The states are compared as integers. Any state ordered before START keeps the
                // script waiting.
                if ((int)Battle.State < (int)Battle.STATE.START)
                {
                    return false;
                }
            }
            // If there is no battle instance the wait ends at once.
            return true;
        }
    }
}
