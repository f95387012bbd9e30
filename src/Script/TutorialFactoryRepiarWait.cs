/*
 * Waits until the repair dock's sub-scene name equals the game name mapped from the parameter, for
 * example "LIST" becomes "Main_List".
 */
using Garrimex;

namespace Script
{
	//========================================//
	// ApiWait, repair_dockベースAPI待ち      //
	//========================================//
	public class TutorialFactoryRepiarWait : ScriptCommand
	{
		private string SubRoomName;
		private System.Collections.Generic.Dictionary<string, string> DicStatusName;

		public TutorialFactoryRepiarWait()
		{
			// ディクショナリを保存する(ゲームで使用する名前)
			DicStatusName = new System.Collections.Generic.Dictionary<string, string>()
			{
				{"TOP", "Main_Top"},
				{"LIST", "Main_List"},
				{"LOAD", "Main_LoadList"},
				{"MESSAGE", "Main_Msg"},
			};
		}

		public override void Start(ScriptPlayer scr)
		{
			// This is reset first, so a parameter outside the dictionary leaves an empty target.
			// That target only matches when sSubName is empty as well.
			SubRoomName = string.Empty;

			// 文字列を取得
			string subRoomName = scr.GetString();

			// ステータスネームに一致するステータスを代入する
			foreach (string name in DicStatusName.Keys)
			{
				if (name == subRoomName)
				{
					SubRoomName = DicStatusName[name];
					break;
				}
			}
		}

		public override bool Update(ScriptPlayer scr)
		{
			// サブシーン名が指定されたステータスになっているか判定する
			if (RepairDock.sRepairDock.MainFunc != null)
			{
				// The name is compared only once MainFunc is set. Before that, Update keeps
				// returning false and the script waits.
				string name = RepairDock.sRepairDock.sSubName;
				if (name == SubRoomName) return true;
			}
			return false;
		}
	}
}
