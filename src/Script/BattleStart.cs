using UnityEngine;

namespace Script
{
    /// <summary>
    /// バトル終了前演出　開始
    /// </summary>
    public class BattleStart : ScriptCommand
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
                // Sets the static state only while a battle instance exists.
                Battle.State = Battle.STATE.EV_START;
            }
            return true;
        }
    }
}
