/*
 * Queues a server call that reduces fatigue for the girl in unit 0 of team 0, sending her DUID.
 * The command finishes in the same Update without waiting for the reply, whose callback is empty.
 */
using Garrimex;
using UnityEngine;

namespace Script
{
	//========================================//
	// TutorialSterEnergyDown,				  //
	//========================================//
	public class TutorialSterEnergyDown : ScriptCommand
	{
		public TutorialSterEnergyDown()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			// 女の子の取得
			HoldGirl girl = UserData.Teams[0].Unit[0].Girl;
			BaseAPI.AddQueue(()=>
			{
				WebAPI.Tutorial.pilot_fatigue_reduce(girl.DUID.ToString(),
					()=>
					{
						
					}, null);
			});
			return true;
		}
	}
}
