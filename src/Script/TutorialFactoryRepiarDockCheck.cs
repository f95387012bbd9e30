/*
 * Waits until the first repair dock reaches the state named by the parameter ("END", "USE" or
 * "FREE"). Start maps the name to a DOCK_STATE through the dictionary, and Update compares it
 * every frame.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// repair_dock_kind, 種類で制御           //
	//========================================//
	public class TutorialFactoryRepiarDockCheck : ScriptCommand
	{
		private System.Collections.Generic.Dictionary<string, DOCK_STATE> DicStatusName;
		private DOCK_STATE temp;

		public TutorialFactoryRepiarDockCheck()
		{
			DicStatusName = new System.Collections.Generic.Dictionary<string, DOCK_STATE>()
			{
				{"END", DOCK_STATE.END},
				{"USE", DOCK_STATE.USE},
				{"FREE", DOCK_STATE.FREE},
			};
		}

		public override void Start(ScriptPlayer scr)
		{
			// 文字列を取得
			string status = scr.GetString();

			// ステータスネームに一致するステータスを代入する
			foreach (string key in DicStatusName.Keys)
			{
				// A name matching no key leaves temp as it was after this shared instance's last
				// run, or default(DOCK_STATE) on its first use.
				if (key == status)
				{
					temp = DicStatusName[key];
					break;
				}
			}
		}

		public override bool Update(ScriptPlayer scr)
		{
			// テンポラリに指定されているステータスと、開発ドックのステータスが同一であるか判定する
			if (RepairDock.sRepairDock.mCommonDock != null && RepairDock.sRepairDock.mCommonDock[0].mState == temp)
			{
				// Only dock index 0 is checked. While mCommonDock is null, the command keeps
				// returning false.
				return true;
			}
			return false;
		}
	}
}
