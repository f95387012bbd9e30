/*
 * Script command that jumps the script to a given position when the current map number matches a
 * named value. Otherwise the script runs on.
 */
using UnityEngine;

namespace Script
{
    /// <summary>
    /// ステージ系統チェック
    /// </summary>
    public class BattleStageCheck : ScriptCommand
    {
        //具体名
        string name;
        /// <summary>
        /// jump_pos starts at -1 until Start reads it from the script.
        /// </summary>
        int jump_pos = -1;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            name = scr.GetString();
            // The arguments are read as the map name, then the jump position.
            jump_pos = scr.GetInt();
        }

        /// <summary>
        /// 主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // The string compare must match exactly. On a match the script jumps to jump_pos, and
            // either way the command completes.
            if (UserData.Strategy.MapNo == name)
            {
                scr.Jump(jump_pos);
            }
            return true;
        }
    }
}
