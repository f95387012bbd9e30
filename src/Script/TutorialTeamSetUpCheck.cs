/*
 * Waits until the team setup screen's sub-scene name exactly equals the string parameter read in
 * Start, checking again on every Update.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// TutorialTeamSetUpCheck、考案書設定画面	//
	//========================================//
	public class TutorialTeamSetUpCheck : ScriptCommand
	{
		private string SubRoomName;
		
		public TutorialTeamSetUpCheck()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			SubRoomName = scr.GetString();
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			if (TeamSetUp.sSubSceneName == SubRoomName) return true;
			return false;
		}
	}
}
