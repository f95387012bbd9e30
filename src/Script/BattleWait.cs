/*
 * Script command that holds the script until the battle reaches a named state. The constructor
 * builds a table from script names to battle states. Start turns the name read from the script
 * into a state, and Update keeps returning false until the battle is exactly in that state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Script
{
    /// <summary>
    /// ステータスを待つ
    /// </summary>
    public class BattleWait : ScriptCommand
    {
        //名前
        string status_name;
        /// <summary>
        /// If the name read in Start is not in the table, state keeps its earlier value, which is
        /// the enum default on first use.
        /// </summary>
        Battle.STATE state;


        //このクラスの表示名称と列挙名の対応テーブル
        Dictionary<string, Battle.STATE> DicStatusName;

        /// <summary>
        /// 内部データ初期化
        /// </summary>
        public BattleWait()
        {
            // These are the names a script may use. For example, "End" waits for BATTLE_END and
            // "LinkExtension" waits for TIME_EXTENSION.
            Dictionary<string, Battle.STATE> dic = new Dictionary<string, Battle.STATE>();
            dic.Add("Warp", Battle.STATE.WARPEND);
            dic.Add("EvStart", Battle.STATE.EV_START);
            dic.Add("Start", Battle.STATE.START);
            dic.Add("Battle", Battle.STATE.BATTLE);
            dic.Add("LinkTrans", Battle.STATE.LINK_TRANS);
            dic.Add("LinkExtension", Battle.STATE.TIME_EXTENSION);
            dic.Add("EvEnd", Battle.STATE.EV_END);
            dic.Add("End", Battle.STATE.BATTLE_END);
            dic.Add("Quit", Battle.STATE.QUIT);

            DicStatusName = dic;
        }

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            status_name = scr.GetString();

            // This linear search stops at the first equal key, and the keys are unique.
            foreach (string name in DicStatusName.Keys)
            {
                if (name == status_name)
                {
                    state = DicStatusName[name];
                    break;
                }
            }
        }

        /// <summary>
        /// 主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            bool flag = true;
            // Without a battle instance the wait ends at once. With one, only an exact match ends
            // it, so the battle moving past the target state keeps the script waiting.
            if (Battle.Instance != null && Battle.State != state)
            {
                flag = false;
            }
            return flag;
        }
    }
}
