/*
 * Script command that shows or hides the battle console according to an integer argument, if a
 * battle exists.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// バトルガールズアイコン非表示（表示が必要）
    /// </summary>
    public class BattleGirlsIcon : ScriptCommand
    {
        //アイコン表示フラグ
        bool enable;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            // Only the value 1 shows the console. Any other integer hides it.
            enable = (scr.GetInt() == 1);
        }

        /// <summary>
        /// l主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // With no battle instance the command does nothing but still completes.
            if (Battle.Instance != null)
            {
                Battle.Instance.ConsoleVisible(enable);
            }
            return true;
        }
    }
}
