/*
 * Waits until the gacha scene is in its GAME step and its sub-scene name equals the string read in
 * Start. Both conditions must hold in the same frame.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// ApiWait, straight_scp強制画面遷移API待ち//
	//========================================//
	public class TutorialGachaWait : ScriptCommand
	{
		private string SubRoomName;
		
		public TutorialGachaWait()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			SubRoomName = scr.GetString();
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			if (Gacha.Step == Gacha.STEP.GAME && Gacha.sSubSceneName == SubRoomName) return true;
			return false;
		}
	}
}
