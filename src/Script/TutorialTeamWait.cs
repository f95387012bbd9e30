/*
 * Waits until the team screen is in its LOBBY step with a sub-scene name built from the parameter.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// ApiWait, casl強制画面遷移API待ち       //
	//========================================//
	public class TutorialTeamWait : ScriptCommand
	{
		private string SubRoomName;
		
		public TutorialTeamWait()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			string name = scr.GetString();
			// For a parameter "X" the target becomes "X (X)", so the script passes only the bare
			// name.
			SubRoomName = name + " (" + name + ')';
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			// サブシーン名が指定されたステータスになっているか判定する
			if (Team.Step == Team.STEP.LOBBY)
			{
				if (Team.sSubSceneName == SubRoomName) return true;
			}
			return false;
		}
	}
}
