/*
 * Calls Resume on MissionMap.sMissionMap in its first Update and finishes straight away. It reads
 * no parameters from the script.
 */
using Garrimex;
using UnityEngine;

namespace Script
{
	//========================================//
	// TutorialMissionMapResume,			  //
	//========================================//
	public class TutorialMissionMapResume : ScriptCommand
	{
		public TutorialMissionMapResume()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			MissionMap.sMissionMap.Resume();
			return true;
		}
	}
}
