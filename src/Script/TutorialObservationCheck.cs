/*
 * Reads an int flag, where 0 means false and any other value means true. It then waits until the
 * observation screen's UniverseDisp equals that flag.
 */
using Garrimex;

namespace Script
{
	//========================================//
	// TutorialObservationCheck, 観測所       //
	//========================================//
	public class TutorialObservationCheck : ScriptCommand
	{
		private bool flag;
		public TutorialObservationCheck()
		{
			
		}

		public override void Start(ScriptPlayer scr)
		{
			// パラメータ取得
			flag = (scr.GetInt() == 0) ? false : true;
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			if (Observation.sObservation.UniverseDisp == flag) return true;
			return false;
		}
	}
}
