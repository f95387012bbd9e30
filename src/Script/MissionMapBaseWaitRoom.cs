using UnityEngine;

namespace Script
{
    /// <summary>
    /// ステータスを待つ
    /// </summary>
    public class MissionMapBaseWaitRoom : ScriptCommand
    {
        //室名
        string SubRoomName;

        /// <summary>
        /// シナリオ開始
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override void Start(ScriptPlayer scr)
        {
            SubRoomName = scr.GetString();
        }

        /// <summary>
        /// 主処理
        /// </summary>
        /// <param name="scr">スクリプト再生クラス参照</param>
        public override bool Update(ScriptPlayer scr)
        {
            // Waits until the map reports this room as its next room; it has no timeout.
            if( MissionMapBase.NextRoomName == SubRoomName )
            {
                return true;
            }

            return false;
        }
    }
}
