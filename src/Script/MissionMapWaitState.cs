/*
 * Script command that holds the script until the mission map reaches a named state. The
 * constructor builds a table from script names to map states. Start turns the name read from the
 * script into a state. Update returns true once the map's state is at or beyond that state, and it
 * keeps waiting while no map exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Script
{
    /// <summary>
    /// ステータスを待つ
    /// </summary>
    public class MissionMapWaitState : ScriptCommand
    {
        //名前
        string name;
        /// <summary>
        /// If the name read in Start is not in the table, state keeps its earlier value, which is
        /// the enum default on first use.
        /// </summary>
        MissionMap.STATE state;


        //このクラスの表示名称と列挙名の対応テーブル
        Dictionary<string, MissionMap.STATE> DicStatusName;

        /// <summary>
        /// 内部データ初期化
        /// </summary>
        public MissionMapWaitState()
        {
            // These are the names a script may use, including the key "Resouce" spelled as it is,
            // which maps to EVENT_RESOURCE.
            Dictionary<string, MissionMap.STATE> dic = new Dictionary<string, MissionMap.STATE>();
            dic.Add("Start", MissionMap.STATE.START);
            dic.Add("BattleStartUI", MissionMap.STATE.BATTLE_START_UI);
            dic.Add("March", MissionMap.STATE.MARCH);
            dic.Add("Resouce", MissionMap.STATE.EVENT_RESOURCE);
            dic.Add("RouteCheck", MissionMap.STATE.ROUTE_CHECK);

            DicStatusName = dic;
        }

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            name = scr.GetString();

            // This linear search stops at the first equal key, and the keys are unique.
            foreach (string n in DicStatusName.Keys)
            {
                if (n == name)
                {
                    state = DicStatusName[n];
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
            // Unlike BattleWait, a missing map keeps the script waiting instead of letting it
            // continue.
            if (MissionMap.sMissionMap != null)
            {
                // The check is at least the target, not equal to it. For example, waiting for
                // MARCH also ends if the map is already in any state ordered after MARCH.
                if (MissionMap.sMissionMap.mState >= state)
                {
                    return true;
                }
                return false;
            }

            return false;
        }
    }
}
