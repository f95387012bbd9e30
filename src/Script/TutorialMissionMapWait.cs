/*
 * Waits until the mission map reaches or passes the state named by the parameter, either "Start"
 * or "BattleStartUI".
 */
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

namespace Script
{
	public class TutorialMissionMapWait : ScriptCommand
	{
		private Dictionary<string, MissionMap.STATE> DicStatusName;
		private MissionMap.STATE state;
		private string name;
		
		public TutorialMissionMapWait()
		{
			// ディクショナリを保存する(ゲームで使用する名前)
			DicStatusName = new Dictionary<string, MissionMap.STATE>()
			{
				{"Start", MissionMap.STATE.START},
				{"BattleStartUI", MissionMap.STATE.BATTLE_START_UI},
			};
		}

		public override void Start(ScriptPlayer scr)
		{
			// 文字列を取得
			name = scr.GetString();

			// ステータスネームに一致するステータスを代入する
			foreach (string key in DicStatusName.Keys)
			{
				if (key == name)
				{
					state = DicStatusName[key];
					break;
				}
			}
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			if (MissionMap.sMissionMap != null)
			{
				// The >= relies on the declaration order of MissionMap.STATE, so a map already
				// past the target also finishes. An unmatched name keeps the state left by the
				// last run.
				if (MissionMap.sMissionMap.mState >= state) return true;
				return false;
			}
            return false;
		}
	}
}
